/*
 * Reads the player's level and points from save data and spends points on buys and stat upgrades.
 * The stat and level values come from the Level, Life and Stamina tables. Each upgrade raises one
 * stat and the overall level, then charges the cost of the next level.
 */
using System.Linq;
using UnityEngine;

public class ParamManager : SingletonMonoBehaviour<ParamManager>
{
    public TSaveDataManager sm;


    // Start is called before the first frame update
    void Start()
    {
        // Loads the save data on the first frame, so the getters below read stored values.
        sm = SingletonMonoBehaviour<TSaveDataManager>.instance;
        sm.Load();
    }
    
    public int GetNextLevelExp(int targetLevel)
    {
        // A level with no table row costs 0, so an upgrade then needs only a point total above 0
        // and deducts nothing.
        Google2u.LevelRow tmp =  Google2u.Level.Instance.Rows.Where(x => x._Level == targetLevel).FirstOrDefault();
        if (tmp != null)
        {
            return tmp._Value;
        }
        return 0;
    }

    public int GetCurrentLevel()
    {
        return sm.data.level;
    }

    public int GetNowPoint()
    {
        int tmp = sm.data.totalExp;
        return tmp;
    }

    public bool IsBuy(int price)
    {
        bool tmp = false;
        
        int myPoint = GetNowPoint();

        // A price equal to the points on hand can be bought, leaving 0.
        if (myPoint >= price)
        {
            tmp = true;
        }
        
        return tmp;
    }

    public void Buy(int price)
    {
        if (IsBuy(price))
        {
            sm.data.totalExp -= price;
        }
    }


    /// <summary>
    /// Upgrades need points strictly above the cost, while Buy needs at least the cost. The cost is
    /// the next overall level's, the price the upgrade screen shows.
    /// </summary>
    public void UpgradeLife()
    {
        // The cost is read before LevelUp raises the level. At level 3 with a level-4 value of
        // 500, 501 points are needed; the result is level 4 and 500 points fewer.
        int nextexp = GetNextLevelExp(GetCurrentLevel() + 1);
        if (GetNowPoint() > nextexp)
        {
            sm.data.lifeLv += 1;
            LevelUp();

            Buy(nextexp);
        }
    }

    public void UpgradeStamina()
    {
        int nextexp = GetNextLevelExp(GetCurrentLevel() + 1);
        if (GetNowPoint() > nextexp)
        {
            sm.data.staminaLv += 1;
            LevelUp();

            Buy(nextexp);
        }
    }

    public void UpgradeTechniqueLevel()
    {
        int nextexp = GetNextLevelExp(GetCurrentLevel() + 1);
        if (GetNowPoint() > nextexp)
        {
            sm.data.techniqueLevel += 1;
            LevelUp();

            Buy(nextexp);
        }
    }

    public void UpgradeAttack()
    {
        int nextexp = GetNextLevelExp(GetCurrentLevel() + 1);
        if (GetNowPoint() > nextexp)
        {
            sm.data.attackLv += 1;
            LevelUp();

            Buy(nextexp);
        }
    }

    public void SkillUnlockItemThrow()
    {
        sm.data.skillItemThrow = true;
    }

    public void SkillUnlockParry()
    {
        sm.data.skillParry = true;
        
    }

    public void SkillUnlockRoll()
    {
        sm.data.skillRoll = true;
        
    }

    public void SkillUnlockParryCounter()
    {
        sm.data.skillParryCounter = true;
        
    }

    /// <summary>
    /// First throws when the table has no row for the level; GetStamina does the same.
    /// </summary>
    public int GetLife(int level)
    {
        return Google2u.Life.Instance.Rows.Where(x => x._Level == level).First()._Value;
    }

    public int GetStamina(int level)
    {
        return Google2u.Stamina.Instance.Rows.Where(x => x._Level == level).First()._Value;
    }

    public void LevelUp()
    {
        sm.data.level += 1;
    }
}
