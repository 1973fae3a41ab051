using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class MarderSender : MonoBehaviour 
{
	public string sendMessageName = "SetFleeTarget";

	public Transform marderTarget;
	public string[] targetTags;

	public Invector.v_AIController ai;

	// Use this for initialization
	void Start () 
	{
		// Removes this component the first time the AI's health reaches zero or below.
		this.ObserveEveryValueChanged(x => ai.currentHealth)
			.Where(x => x <= 0 )
			.Take(1)
			.Subscribe(x =>
			{
				Destroy(this);
			}).AddTo( this.gameObject );

		// The trigger stream belongs to the GameObject, so it is cut off once this is removed.
		this.OnTriggerEnterAsObservable()
			.Where( x => this != null )
			.Subscribe( x => {
				// A tag listed twice sends the message twice. Receivers are optional.
				for( int i=0; i<targetTags.Length; i++ )
				{
					if( targetTags[i] == x.transform.root.tag )
					{
						x.transform.root.SendMessage(sendMessageName, marderTarget, SendMessageOptions.DontRequireReceiver );
					}
				}
			})
			.AddTo( this.gameObject );
	}
}
