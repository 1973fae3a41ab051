/*
 * Animates the aim part of a biped solver set during a clip. Creation seeds the target from the
 * aim transform when the clip is valid, and otherwise from the parent actor. Each update converts
 * the stored target out of its space, applies it with the clip weight, and solves directly outside
 * play mode.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate biped body aim for FinalIK
    /// </summary>
    [Category("Final IK")]
    public class AnimateBipedAim : AnimateIKBase<BipedIK>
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
            if ( isValid && actor.solvers.aim.transform != null) {
                targetPosition.value = InverseTransformPoint(actor.solvers.aim.transform.position, targetPosition.space);
                return;
            }
            targetPosition.value = InverseTransformPoint(parent.actor.transform.position, targetPosition.space);
        }

        protected override void OnUpdate(float time) {
            // The user weight is scaled by the clip's weight at this time; for example, 0.5 times
            // 0.8 gives 0.4.
            var currWeight = weight * GetClipWeight(time);
            var solver = actor.solvers.aim;
            solver.target = targetPosition.transform;
            solver.IKPosition = TransformPoint(targetPosition.value, targetPosition.space);
            solver.IKPositionWeight = currWeight;
            if ( !Application.isPlaying ) {
                solver.Update();
            }
        }
    }
}
