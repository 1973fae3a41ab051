/*
 * Drives an aim solver on the actor from a cutscene clip. The target point is stored in a chosen
 * space, converted back out of that space on each update, and fed to the solver with a blended
 * weight. On creation the target is seeded from the solver's transform, or from the parent actor's
 * position as a fallback.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate aim IK
    /// </summary>
    public class AnimateAimIK : AnimateIKBase<AimIK>
    {

        public PositionParameter targetPosition;

        [AnimatableParameter(0f, 1f)]
        public float weight = 1f;

        /// <summary>
        /// Animatable view of the stored target value; validation enables it only when the linked
        /// parameter uses animation.
        /// </summary>
        [AnimatableParameter(link = "targetPosition"), PositionHandle, ShowTrajectory]
        public Vector3 targetPositionVector {
            get { return targetPosition.value; }
            set { targetPosition.value = value; }
        }

        protected override void OnAfterValidate() {
            SetParameterEnabled("targetPositionVector", targetPosition.useAnimation);
        }

        protected override void OnCreate() {
            if ( isValid && actor.solver.transform != null) {
                targetPosition.value = InverseTransformPoint(actor.solver.transform.position, targetPosition.space);
                return;
            }
            targetPosition.value = InverseTransformPoint(parent.actor.transform.position, targetPosition.space);
        }

        protected override void OnUpdate(float time) {
            actor.solver.target = targetPosition.transform;
            actor.solver.IKPosition = TransformPoint(targetPosition.value, targetPosition.space);
            actor.solver.IKPositionWeight = weight * GetClipWeight(time);
            if ( !Application.isPlaying ) {
                actor.solver.Update();
            }
        }
    }
}
