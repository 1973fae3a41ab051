/*
 * Animates a FABRIK chain toward a target point during a clip. Each update converts the stored
 * value out of the parameter's space and assigns it, with the parameter's transform, to the
 * solver. It sets the weight as the user weight times the clip weight.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate FABRIK IK
    /// </summary>
    public class AnimateFABRIK : AnimateIKBase<FABRIK>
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

        protected override void OnUpdate(float time) {
            actor.solver.target = targetPosition.transform;
            actor.solver.IKPosition = TransformPoint(targetPosition.value, targetPosition.space);
            actor.solver.IKPositionWeight = weight * GetClipWeight(time);
            // Solving is done here only when the application is not playing.
            if ( !Application.isPlaying ) {
                actor.solver.Update();
            }
        }
    }
}
