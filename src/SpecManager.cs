/// <summary>
/// Device spec level chosen in ViewSetting (SaveData.specType: 4 very low, 2 low, 0 normal,
/// 1 high, 3 very high) and the load it allows.
/// </summary>
public class SpecManager : SingletonMonoBehaviour<SpecManager>
{
    // Indexed by specType.
    public int[] npcValues = { 20, 30, 10, 40, 5 };
    public int[] teacherValues = { 5, 7, 2, 10, 1 };

    int SpecType
    {
        get
        {
            int type = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.specType;
            return type >= 0 && type < npcValues.Length ? type : 0;
        }
    }

    public bool IsLowSpec()
    {
        return SpecType == 2 || SpecType == 4;
    }

    /// <summary>
    /// How many students (or teachers) a stage spawns; isMin asks for the very low spec count.
    /// </summary>
    public int GetCreateNPC(bool teacher, bool isMin)
    {
        int type = isMin ? 4 : SpecType;
        return teacher ? teacherValues[type] : npcValues[type];
    }
}
