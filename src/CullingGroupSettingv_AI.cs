/*
 * Culls v_AI characters by visibility and distance band. When the flags are set, hiding disables
 * the skin renderer and deactivates the object, and showing enables both again.
 */
using UnityEngine;

public class CullingGroupSettingv_AI : CullingGroupSetting
{
  public CullingAnimSettingv_AI[] ailist;

  public bool hideGameObject;
  public bool hideSkin;
  
  protected override float[] GetBoundingDistances()
  {
    return new float[] { 1f, 5f, 10f, 30f, 100f };
  }


  public override void ApplyBound()
  {

    // With no targets the base setup is skipped and ailist keeps its previous contents.
    if (targets.Count == 0) {
      return;
    }



    base.ApplyBound();



    ailist = new CullingAnimSettingv_AI[targets.Count];

    for (int i = 0; i < targets.Count; i++) {
      ailist[i] = targets[i].gameObject.GetComponent<CullingAnimSettingv_AI>();
    }
  }



  public override void OnChange(CullingGroupEvent ev)
  {
    if (targets[ev.index] != null) {
      targets[ev.index].gameObject.SetActive(true);

      // Shown only when visible and in a band index no greater than distance; everything else is
      // hidden.
      bool shouldShow = ev.isVisible;

      if (ev.isVisible && ev.currentDistance > distance) {
        shouldShow = false;
      }

      if (shouldShow == true) {
        NPCShow(ev.index);
      }
      else {
        NPCHide(ev.index);
      }
    }
  }

  /// <summary>
  /// Unlike the NPC version, hiding here has no state conditions.
  /// </summary>
  void NPCHide(int index)
  {

    if (hideSkin && ailist[index].skin != null) {

      ailist[index].skin.enabled = false;
    }

    if (hideGameObject) {
    

      ailist[index].gameObject.SetActive(false);
    }

   
  }

  void NPCShow(int index)
  {
    if (hideSkin && ailist[index].skin != null) {
   

      ailist[index].skin.enabled = true;



    }


    if (hideGameObject) {

      ailist[index].gameObject.SetActive(true);
    }

  }
}
