// Stand-in for RootMotion Final IK (no bone posing): the IK components hold their solvers' targets, goal positions, effectors and weights.
using System;
using UnityEngine;

namespace RootMotion
{
	/// <summary>
	/// Final IK's SolverManager updates its solver every frame, but this one is empty. In this stub
	/// a solver's IKPosition follows its target only when something calls IKSolver.Update.
	/// </summary>
	public class SolverManager : MonoBehaviour
	{
	}
}

namespace RootMotion.FinalIK
{
	[Serializable]
	public class IKSolver
	{
		[Serializable]
		public class Bone
		{
			public Transform transform;
		}

		public Transform target;
		public Vector3 IKPosition;
		public float IKPositionWeight = 1f;

		// No bones are posed: the goal just follows the target.
		public void Update()
		{
			if (target != null) IKPosition = target.position;
		}
	}

	[Serializable] public class IKSolverAim : IKSolver { public Transform transform; }
	[Serializable] public class IKSolverLookAt : IKSolver { public Bone head = new Bone(); }
	[Serializable] public class IKSolverCCD : IKSolver { public Bone[] bones = new Bone[0]; }
	[Serializable] public class IKSolverFABRIK : IKSolver { }

	[Serializable]
	public class IKSolverLimb : IKSolver
	{
		public Bone bone1 = new Bone(), bone2 = new Bone(), bone3 = new Bone();
		public Quaternion IKRotation = Quaternion.identity;
		public float IKRotationWeight = 1f;
	}

	[Serializable]
	public class IKEffector
	{
		public Transform bone;
		public Transform target;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public float positionWeight;
		public float rotationWeight;
	}

	public enum FullBodyBipedChain { LeftArm, RightArm, LeftLeg, RightLeg }

	[Serializable]
	public class IKSolverFullBodyBiped : IKSolver
	{
		public IKEffector bodyEffector = new IKEffector();
		public IKEffector leftHandEffector = new IKEffector(), rightHandEffector = new IKEffector();
		public IKEffector leftFootEffector = new IKEffector(), rightFootEffector = new IKEffector();
		public float spineStiffness = 0.5f;
		public float pullBodyVertical = 0.5f;
		public float pullBodyHorizontal;

		public IKEffector GetEndEffector(FullBodyBipedChain chain)
		{
			switch (chain)
			{
				case FullBodyBipedChain.LeftArm: return leftHandEffector;
				case FullBodyBipedChain.RightArm: return rightHandEffector;
				case FullBodyBipedChain.LeftLeg: return leftFootEffector;
				default: return rightFootEffector;
			}
		}
	}

	[Serializable]
	public class BipedIKSolvers
	{
		public IKSolverLimb leftFoot = new IKSolverLimb(), rightFoot = new IKSolverLimb();
		public IKSolverLimb leftHand = new IKSolverLimb(), rightHand = new IKSolverLimb();
		public IKSolverLookAt lookAt = new IKSolverLookAt();
		public IKSolverAim aim = new IKSolverAim();
	}

	public class AimIK : SolverManager { public IKSolverAim solver = new IKSolverAim(); }
	public class LookAtIK : SolverManager { public IKSolverLookAt solver = new IKSolverLookAt(); }
	public class CCDIK : SolverManager { public IKSolverCCD solver = new IKSolverCCD(); }
	public class FABRIK : SolverManager { public IKSolverFABRIK solver = new IKSolverFABRIK(); }
	public class LimbIK : SolverManager { public IKSolverLimb solver = new IKSolverLimb(); }
	public class FullBodyBipedIK : SolverManager { public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped(); }

	public class BipedIK : SolverManager
	{
		public BipedIKSolvers solvers = new BipedIKSolvers();

		public IKSolverLimb GetGoalIK(AvatarIKGoal goal)
		{
			switch (goal)
			{
				case AvatarIKGoal.LeftFoot: return solvers.leftFoot;
				case AvatarIKGoal.RightFoot: return solvers.rightFoot;
				case AvatarIKGoal.LeftHand: return solvers.leftHand;
				default: return solvers.rightHand;
			}
		}
	}
}
