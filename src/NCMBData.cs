/*
 * Plain field holders for the server's "Log" battle records and "User" profiles. NCMBUtil copies
 * values between them and NCMBObject, and ClassName supplies the class name for queries and new
 * objects.
 */
using UnityEngine;
using NCMB;
using System;
using UniRx;

public class NCMBBattleLogData
{
    public string id;
    public string ncmbID;
    public int weaponID;
    public string targetSchool;
    public string targetName;
    public bool isWin;
    public bool isRead;
    public System.DateTime update;
    public System.DateTime create;

    public static string ClassName = "Log";
}

public class NCMBData
{
    public string id;
    public int weaponID;
    public string name = "Hunter";
    public string message = string.Empty;  /* trap message */
    public string schoolName = string.Empty;
    public int level;
    public int lifeLv;
    public int staminaLv;
    public int attackLv;
    public int win;
    public int lose;

    public static string ClassName = "User";
}
