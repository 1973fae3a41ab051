/*
 * Animates the head look-at part of a biped solver set during a clip. On creation the target
 * starts at the head transform's position, expressed in the parameter's space. If the clip is
 * invalid or the head is unset, it starts at the parent actor's position instead. Each update
 * applies the target and the scaled weight, and steps the solver itself outside play mode.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate biped head LookAt IK
    /// </summary>
    [Category("Final IK")]
    public class AnimateBipedLookAt : AnimateIKBase<BipedIK>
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
                var tra = actor.solvers.lookAt.head.transform;
                if ( tra != null ) {
                    targetPosition.value = InverseTransformPoint(tra.position, targetPosition.space);
                    return;
                }
            }
            targetPosition.value = InverseTransformPoint(parent.actor.transform.position, targetPosition.space);
        }

        protected override void OnUpdate(float time) {
            var currWeight = weight * GetClipWeight(time);
            var solver = actor.solvers.lookAt;
            solver.target = targetPosition.transform;
            solver.IKPosition = TransformPoint(targetPosition.value, targetPosition.space);
            solver.IKPositionWeight = currWeight;
            // Outside play mode the solver is updated here directly; in play mode this call is
            // skipped.
            if ( !Application.isPlaying ) {
                solver.Update();
            }
        }
    }
}
