using System.Linq;

/// <summary>
/// Shows the player's skin parts: setting a skin ID shows that part and hides the others of the
/// same type (IDs 0, 3 and 6 are the default tops, bottoms and face).
/// </summary>
public class SkinManager : SingletonMonoBehaviour<SkinManager>
{
    public SkinData[] skins = new SkinData[0];

    public void SetSkinID(int skinID)
    {
        SkinData target = skins.FirstOrDefault(x => x.skinID == skinID);
        // An unknown ID changes nothing.
        if (target == null)
        {
            return;
        }
        foreach (SkinData skin in skins.Where(x => x.type == target.type && x.model != null))
        {
            skin.model.SetActive(skin == target);
        }
    }
}
