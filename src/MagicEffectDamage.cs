using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger on a magic effect: sends the caster's damage (dmg, set by MagicEffect.Show) once to each
/// object it touches whose tag is in the caster's hit tags (vmm).
/// </summary>
public class MagicEffectDamage : MonoBehaviour
{
    public vMeleeManager vmm;
    public Damage dmg;

    List<GameObject> hitList = new List<GameObject>();

    void OnTriggerEnter(Collider col)
    {
        if (vmm == null || dmg == null || hitList.Contains(col.gameObject))
        {
            return;
        }
        if (vmm.hitProperties.hitDamageTags.Contains(col.gameObject.tag))
        {
            hitList.Add(col.gameObject);
            col.gameObject.SendMessage("TakeDamage", dmg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
