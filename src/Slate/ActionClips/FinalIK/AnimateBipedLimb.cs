/*
 * Animates one biped limb goal, chosen by an Avatar IK goal, toward a target with both position
 * and rotation. The two animatable vectors read and write the same transformation parameter, and
 * validation enables or disables both together. Creation copies the goal's bone3 transform into
 * the target, and each update reapplies position, rotation and one shared weight.
 */
using RootMotion.FinalIK;
using UnityEngine;

namespace Slate.ActionClips.FinalIK
{
    /// <summary>
    /// Animate biped limb IK
    /// </summary>
    [Category("Final IK")]
    public class AnimateBipedLimb : AnimateIKBase<BipedIK>
    {

        public TransformationParameter IKTarget;
        public AvatarIKGoal IKEffector = AvatarIKGoal.RightHand;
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
            get { return string.Format("Animate Biped {0}", IKEffector); }
        }

        protected override void OnAfterValidate() {
            SetParameterEnabled("targetPosition", IKTarget.useAnimation);
            SetParameterEnabled("targetRotation", IKTarget.useAnimation);
        }

        protected override void OnCreate() {
            if ( isValid ) {
                var tar = actor.GetGoalIK(IKEffector);
                var tra = tar.bone3.transform;
                if ( tra != null ) {
                    // Position goes through the parameter's space, while rotation is stored as the
                    // bone's Euler angles as they are; the fallback path below leaves rotation
                    // unchanged.
                    targetPosition = InverseTransformPoint(tra.position, IKTarget.space);
                    targetRotation = tra.rotation.eulerAngles;
                    return;
                }
            }
            targetPosition = InverseTransformPoint(parent.actor.transform.position, IKTarget.space);
        }

        protected override void OnUpdate(float time) {
            var currWeight = weight * GetClipWeight(time);
            var solver = actor.GetGoalIK(IKEffector);
            solver.target = IKTarget.transform;
            solver.IKPosition = TransformPoint(IKTarget.position, IKTarget.space);
            solver.IKRotation = Quaternion.Euler(targetRotation);
            // Position and rotation share one weight, so both follow the same blend.
            solver.IKPositionWeight = currWeight;
            solver.IKRotationWeight = currWeight;
            if ( !Application.isPlaying ) {
                solver.Update();
            }
        }
    }
}
