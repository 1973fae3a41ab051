/*
 * Animates a limb solver toward a target point during a clip. When the clip is valid and bone3 has
 * a transform, creation places the target there in the parameter's space; otherwise it goes at the
 * parent actor's position. Each update reapplies the target, sets the clip-scaled weight, and
 * solves directly outside play mode.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate limbIK
    /// </summary>
    public class AnimateLimbIK : AnimateIKBase<LimbIK>
    {

        public PositionParameter targetPosition;
        [AnimatableParameter(0f, 1f)]
        public float weight = 1f;

        [AnimatableParameter(link = "targetPosition"), PositionHandle, ShowTrajectory]
        public Vector3 targetPositionVector {
            get { return targetPosition.value; }
            set { targetPosition.value = value; }
        }

        protected override void OnAfterValidate() {
            SetParameterEnabled("targetPositionVector", targetPosition.useAnimation);
        }

        protected override void OnCreate() {
            if ( isValid ) {
                var limb = actor.solver.bone3.transform;
                if ( limb != null ) {
                    targetPosition.value = InverseTransformPoint(limb.position, targetPosition.space);
                    return;
                }
            }
            targetPosition.value = InverseTransformPoint(parent.actor.transform.position, targetPosition.space);
        }

        protected override void OnUpdate(float time) {
            actor.solver.target = targetPosition.transform;
            // The stored value is in the parameter's space, so it is converted back before going
            // to the solver.
            actor.solver.IKPosition = TransformPoint(targetPosition.value, targetPosition.space);
            actor.solver.IKPositionWeight = weight * GetClipWeight(time);
            if ( !Application.isPlaying ) {
                actor.solver.Update();
            }
        }
    }
}
