/*
 * Culls NPCs by visibility and distance band, with the bands given by GetBoundingDistances. On
 * each culling event it shows or hides the target's CullingAnimSetting parts, according to the
 * hideAnim, hideGameObject and disablePuppetMaster flags. Hiding is skipped for NPCs that are
 * ragdolled, acting, at max hate or dead.
 */
using UnityEngine;

public class CullingGroupSettingNPC : CullingGroupSetting
{
  public CullingAnimSetting[] ailist;

  public bool hideGameObject;
  public bool hideAnim;
  public bool disablePuppetMaster;

  protected override float[] GetBoundingDistances()
  {
    return new float[] { 1f, 5f, 10f, 30f, 100f };
  }


 


  public override void ApplyBound()
  {

    base.ApplyBound();



    // Rebuilt after the base call so ailist[i] belongs to targets[i]; OnChange uses the event
    // index for both arrays.
    ailist = new CullingAnimSetting[targets.Count];
    
    for (int i = 0; i < targets.Count; i++) {
      ailist[i] = targets[i].gameObject.GetComponent<CullingAnimSetting>();
    }
  }

  public override void OnChange(CullingGroupEvent ev)
  {
    if (targets[ev.index] != null) {
      targets[ev.index].gameObject.SetActive(true);

      // Unity reports currentDistance as a band index, not a length, so distance is compared as a
      // band. With distance 2, a visible NPC in band 3 is hidden.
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

  void NPCHide(int index)
  {
    if (ailist[index].ai == null) {
      return;
    }

    // Only calm, living NPCs are hidden, so fights and ragdolls keep animating.
    if (ailist[index].ai.ragdolled == false && ailist[index].ai.isAction == false &&
        ailist[index].ai.isHateMax == false && ailist[index].ai.currentHealth > 0f) {

        if (hideAnim && ailist[index].anim != null) {



          ailist[index].anim.enabled = false;


          ailist[index].nav.speed = ailist[index].hideSpeed;

        }
        if (hideGameObject) {

          ailist[index].go.SetActive(false);

        }
        if (disablePuppetMaster) {

          ailist[index].pm.enabled = false;

          ailist[index].ikbp.enabled = false;
        }

        ailist[index].ai.useAction = false;
    }
  }

  void NPCShow(int index)
  {

    if (hideAnim && ailist[index].anim != null) {

      ailist[index].anim.enabled = true;

      if (ailist[index].ai != null && ailist[index].ai.fleeTarget != null) {
        // A fleeing NPC gets its flee speed back, any other its default speed.
        ailist[index].nav.speed = ailist[index].fleeSpeed;
      }
      else {

        ailist[index].nav.speed = ailist[index].defaultSpeed;
      }


    }


    if (hideGameObject) {

      ailist[index].go.SetActive(true);
    }

    if (disablePuppetMaster) {


      ailist[index].pm.enabled = true;

      ailist[index].ikbp.enabled = true;
    }

    if (ailist[index].ai != null) {
      ailist[index].ai.useAction = true;
    }
  }
}
