/*
 * Animates a look-at solver during a clip. The target starts at the solver head's position,
 * converted into the parameter's space, and falls back to the parent actor's position. Each update
 * hands the solver the parameter's transform, the converted point, and a weight equal to the user
 * weight times the clip weight, and solves directly outside play mode.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate LookAtIK
    /// </summary>
    public class AnimateLookAtIK : AnimateIKBase<LookAtIK>
    {

        public PositionParameter targetPosition;
        [AnimatableParameter(0f, 1f)]
        public float weight = 1f;

        [AnimatableParameter(link = "targetPosition"), PositionHandle, ShowTrajectory]
        public Vector3 targetPositionVector {
            get { return targetPosition.value; }
            set { targetPosition.value = value; }
        }

        /// <summary>
        /// Keeps the animatable vector switched on only while the linked parameter uses animation.
        /// </summary>
        protected override void OnAfterValidate() {
            SetParameterEnabled("targetPositionVector", targetPosition.useAnimation);
        }

        protected override void OnCreate() {
            if ( isValid ) {
                var tra = actor.solver.head.transform;
                if ( tra != null ) {
                    targetPosition.value = InverseTransformPoint(tra.position, targetPosition.space);
                    return;
                }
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
