/*
 * Only stores inspector references to a character's animator, AI, puppet, IK and nav agent, plus
 * three speed values.
 */
using UnityEngine;

public class CullingAnimSetting : MonoBehaviour {

	public Animator anim;
	public GameObject go;
	public SimpleAI ai;
	public RootMotion.Dynamics.PuppetMaster pm;
	public RootMotion.Demos.IKBeforePhysics ikbp;
	public UnityEngine.NavMeshAgent nav;

	public float hideSpeed;
	public float defaultSpeed;
	public float fleeSpeed;


}
