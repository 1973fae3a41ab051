/*
 * Arrow that follows and spins above target while the target has no parent, and hides its mesh
 * once the target gets a parent. It destroys itself when mt reports completion. Both update
 * subscriptions share one published Update stream.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class TargetArrow : MonoBehaviour 
{
	public Transform target;

	public float rotSpeed = 1.0f;

	public Vector3 offset;
	public MissionTarget mt;

	// Use this for initialization
	void Start () 
	{
		MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();

		var onUpdate = this.UpdateAsObservable().Publish();
		onUpdate.Connect();

		onUpdate
			.Where(x=>target != null)
			.Where(x => target.parent==null)
			.Subscribe(x=>{
				this.transform.position = target.transform.position + offset;
				// Adds rotSpeed degrees every frame, so the spin speed depends on the frame rate.
				transform.AddLocalEulerAnglesY(rotSpeed);
			})
			.AddTo(this.gameObject);

		onUpdate
			.Where(x => mr.enabled == true)
			.Where(x => target != null)
			.Where(x => target.parent!=null)
			.Subscribe(x=>{
				mr.enabled=false;
			})
			.AddTo(this.gameObject);

		if( mt != null )
		{
			this.ObserveEveryValueChanged(x => mt.isComplate)
				.Where(x=>x == true)
				.Subscribe(x=>
				           {
				Destroy(this.gameObject);
			})
				.AddTo(this.gameObject);
		}
	}
}
