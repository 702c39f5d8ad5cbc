/*
 * Plain data shapes for the configuration tables, with DataJsonRoot grouping one list per table.
 */
using System.Collections.Generic;
using UnityEngine;
public class CountData
{
}
public class BingLockBase
{
    public int ID { get; set; }
    public string Des { get; set; }
    public int Power { get; set; }
    /// <summary>
    /// FirePanel enables a unit button only when this value is at most the current game level.
    /// </summary>
    public int UnLock { get; set; }
    public float FireTime { get; set; }
    public float FireDis { get; set; }
    public float Speed { get; set; }
    public float Attack1 { get; set; }
    public float Attack2 { get; set; }
    public float Attack3 { get; set; }
    public float Attack4 { get; set; }
}
public class PlayerUpBase
{
    public int TNumber { get; set; }
    public int GoldNumber { get; set; }
    public int Gold { get; set; }
    /// <summary>
    /// These hold comma-separated numbers; MainPanel parses them as floats, summing field 0 into
    /// shengming and field 1 into gongji.
    /// </summary>
    public string BuBing { get; set; }
    public string GongJianShou { get; set; }
    public string DunPai { get; set; }
    public string PaoBing { get; set; }
}
public class LevelBase
{
    public int Level { get; set; }
    public int Power { get; set; }
    public string BuBing { get; set; }
    public string GongJianShou { get; set; }
    public string DunPai { get; set; }
    public string PaoBing { get; set; }
    public int GoldSucc { get; set; }
    public int GoldFail { get; set; }
    public string AllPos { get; set; }
}

public class GameTips
{
    public int ID { get; set; }
    public string Des { get; set; }
}

public class DataJsonRoot
{
    public List<BingLockBase> BingLockBase { get; set; }
    public List<LevelBase> LevelBase { get; set; }
    public List<PlayerUpBase> PlayerUpBase { get; set; }
    public List<GameTips> GameTips { get; set; }
}
