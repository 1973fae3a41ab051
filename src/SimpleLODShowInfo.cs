/*
 * Draws a black label reading "LOD" plus the switcher's current level on the GUI, centred above
 * this object raised by offsetY as seen by the main camera.
 */
using UnityEngine;

/// <summary>
/// Script to show information about an LODSwitcher
/// </summary>
public class SimpleLODShowInfo : MonoBehaviour
{
  public LODSwitcher lodSwitcher; 
  public float offsetY = 2f;
  void OnGUI()
  {
    if (lodSwitcher != null)
    {
      Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, offsetY, 0));
      
      // A z of zero or less means the point is behind the camera, so no label is drawn.
      if (positionOnScreen.z > 0)
      {
        GUIStyle infoStyle = new GUIStyle(GUI.skin.label);
        infoStyle.normal.textColor = Color.black;
        infoStyle.alignment = TextAnchor.LowerCenter;
        
        GUI.Label(
          new Rect(
            positionOnScreen.x - 50,
            Screen.height - positionOnScreen.y - 20,
            100,
            20
          ),
          "LOD " + lodSwitcher.GetLODLevel(), 
          infoStyle
        );
      }
    }
  }
}
