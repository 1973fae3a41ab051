/*
 * Animates one full-body biped end effector, chosen by chain, toward a position and rotation
 * target. Both animatable vectors are views of one transformation parameter, and both are switched
 * on together when it uses animation. Creation seeds them from the effector's bone. Each update
 * sets the effector's target, pose and weights, then the whole solver's position weight.
 */
using RootMotion.FinalIK;
using UnityEngine;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate FBIK limb
    /// </summary>
    [Category("Final IK")]
    public class AnimateFBIKLimb : AnimateIKBase<FullBodyBipedIK>
    {

        public TransformationParameter IKTarget;
        public FullBodyBipedChain IKEffector = FullBodyBipedChain.RightArm;
        [AnimatableParameter(0f, 1f)]
        public float weight = 1f;

        [AnimatableParameter(link = "IKTarget"), PositionHandle, ShowTrajectory]
        public Vector3 targetPosition {
            get { return IKTarget.position; }
            set { IKTarget.position = value; }
        }

        [AnimatableParameter(link = "IKTarget")]
        public Vector3 targetRotation {
            get { return IKTarget.rotation; }
            set { IKTarget.rotation = value; }
        }

        public override string info {
            get { return string.Format("Animate FBIK {0}", IKEffector); }
        }

        protected override void OnAfterValidate() {
            SetParameterEnabled("targetPosition", IKTarget.useAnimation);
            SetParameterEnabled("targetRotation", IKTarget.useAnimation);
        }

        protected override void OnCreate() {
            if ( isValid ) {
                var tar = actor.solver.GetEndEffector(IKEffector);
                if( tar.bone != null ) {
                    targetPosition = InverseTransformPoint(tar.bone.position, IKTarget.space);
                    // Rotation is taken as the bone's Euler angles without conversion to the
                    // parameter's space; the fallback below sets position only.
                    targetRotation = tar.bone.eulerAngles;
                    return;
                }
            }
            targetPosition = InverseTransformPoint(parent.actor.transform.position, IKTarget.space);
        }

        protected override void OnUpdate(float time) {
            var currentEffector = actor.solver.GetEndEffector(IKEffector);
            var currWeight = weight * GetClipWeight(time);
            currentEffector.target = IKTarget.transform;
            currentEffector.position = TransformPoint(IKTarget.position, IKTarget.space);
            currentEffector.rotation = Quaternion.Euler(targetRotation);
            currentEffector.positionWeight = currWeight;
            currentEffector.rotationWeight = currWeight;
            // The solver-wide weight gets the same value as the effector's, so they rise and fall
            // together; for example, both are 0.4 for a weight of 0.5 at a clip weight of 0.8.
            actor.solver.IKPositionWeight = currWeight;
            if ( !Application.isPlaying ) {
                actor.solver.Update();
            }
        }

    }
}
