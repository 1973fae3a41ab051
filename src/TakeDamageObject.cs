/*
 * Trigger hitbox that sends a prepared Damage, by SendMessage, to entering objects whose tag
 * passes a filter. The filter is the melee manager's hit damage tags, or
 * causingExplosionItemHitTags when isCausingExplosionItem is set. With autoDelete, the component
 * removes itself deleteTime seconds after Start.
 */
using UnityEngine;
using UniRx;

public class TakeDamageObject : MonoBehaviour 
{
	public vMeleeManager vmm;
	public vMeleeWeapon weaponData;
	public Damage dmg;
	public bool isTriggerEnter;

	public bool autoDelete;

	/// <summary>
	/// 引火性あり項目
	/// </summary>
	public string[] causingExplosionItemHitTags;
	/// <summary>
	/// 引火性ありか
	/// </summary>
	public bool isCausingExplosionItem;

	public float deleteTime = 0.2f;

	// Use this for initialization
	void Start () 
	{
		if( autoDelete )
		{
			Observable.Return(0)
				.Delay(System.TimeSpan.FromSeconds(deleteTime))
				.Subscribe(x=>{
				Destroy(this);
			}).AddTo(this.gameObject);	
		}
	}

	public void OnTriggerEnter( Collider col)
	{
		// Exceptions, such as one from an unset vmm, are logged instead of escaping the trigger
		// callback.
		try{
			bool canHit = false;
			if( !isCausingExplosionItem )
			{
				for( int i=0; i<vmm.hitProperties.hitDamageTags.Count; i++ )
					{
						if( vmm.hitProperties.hitDamageTags[i] == col.gameObject.tag )
						{
							canHit = true;
							break;
						}
					}
			}else{
				for( int i=0; i<causingExplosionItemHitTags.Length; i++ )
				{
					if( causingExplosionItemHitTags[i] == col.gameObject.tag )
					{
						canHit = true;
						break;
					}
				}	
			}

			// Nothing is sent unless weaponData is assigned, because Unity's object check treats a
			// missing reference as false.
			if( canHit && weaponData )
			{
				col.gameObject.transform.SendMessage("TakeDamage", dmg, SendMessageOptions.DontRequireReceiver);
			}
		}catch(System.Exception e){
			Debug.LogException(e);
		}
	}

}
