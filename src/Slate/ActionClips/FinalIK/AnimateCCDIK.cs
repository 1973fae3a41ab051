/*
 * Animates a CCD chain toward a target point during a clip, seeding the target from the last bone
 * of the chain when the clip is created. Each update converts the stored value out of its space,
 * sets it with the clip-scaled weight, and solves directly when not playing.
 */
using UnityEngine;
using RootMotion.FinalIK;
using System.Linq;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate CCDIK
    /// </summary>
    public class AnimateCCDIK : AnimateIKBase<CCDIK>
    {

        public PositionParameter targetPosition;
        [AnimatableParameter(0f, 1f)]
        public float weight = 1f;

        [AnimatableParameter(link = "targetPosition"), ShowTrajectory, PositionHandle]
        public Vector3 targetPositionVector {
            get { return targetPosition.value; }
            set { targetPosition.value = value; }
        }

        protected override void OnAfterValidate() {
            SetParameterEnabled("targetPositionVector", targetPosition.useAnimation);
        }

        protected override void OnCreate() {
            if ( isValid ) {
                // The last bone is the seed. LastOrDefault gives null for an empty bone list,
                // which drops through to the parent-actor fallback.
                var tar = actor.solver.bones.LastOrDefault();
                if ( tar != null && tar.transform != null ) {
                    targetPosition.value = InverseTransformPoint(tar.transform.position, targetPosition.space);
                    return;
                }
            }
            targetPosition.value = InverseTransformPoint(parent.actor.transform.position, targetPosition.space);
        }

        protected override void OnUpdate(float time) {
            actor.solver.target = targetPosition.transform;
            actor.solver.IKPosition = TransformPoint(targetPosition.value, targetPosition.space);
            // A weight of 1 at a clip weight of 0.5 yields half strength.
            actor.solver.IKPositionWeight = weight * GetClipWeight(time);
            if ( !Application.isPlaying ) {
                actor.solver.Update();
            }
        }
    }
}
