using System.Linq;

/// <summary>
/// Progress checks shared by the title, main menu and result screens.
/// </summary>
public class ScsUtilManager : SingletonMonoBehaviour<ScsUtilManager>
{
    /// <summary>
    /// True once the player has cleared mission `stage` or a later one, i.e. has reached the
    /// stage after it (RewardStageCheck(3): stage 4 onwards).
    /// </summary>
    public bool RewardStageCheck(int stage)
    {
        TSaveDataManager sm = SingletonMonoBehaviour<TSaveDataManager>.Instance;
        return sm != null && sm.data.clearMissionIDList.Any(x => x >= stage);
    }
}
