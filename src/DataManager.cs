/*
 * Loads the configuration tables from the JSON text asset Data/data into static dictionaries, each
 * keyed by one field, and keeps the gold total in saved prefs. OnLoadData must run before any
 * table is read.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public static class DataManager
{
    public static Dictionary<int, BingLockBase> cfg_BingLockBase_list;
    public static Dictionary<int, LevelBase> cfg_LevelBase_list;
    public static Dictionary<int, PlayerUpBase> cfg_PlayerUpBase_gold_list;
    public static Dictionary<int, PlayerUpBase> cfg_PlayerUpBase_number_list;
    public static Dictionary<int, GameTips> cfg_GameTips_list;

    public static void OnLoadData()
    {
        DataJsonRoot root = JsonConvert.DeserializeObject<DataJsonRoot>(Resources.Load<TextAsset>("Data/data").text);
        cfg_BingLockBase_list = root.BingLockBase.ToDictionary(item => item.ID);
        cfg_LevelBase_list = root.LevelBase.ToDictionary(item => item.Level);
        // The same PlayerUpBase rows are indexed twice, by GoldNumber and by TNumber. ToDictionary
        // throws if two rows share either key.
        cfg_PlayerUpBase_gold_list = root.PlayerUpBase.ToDictionary(item => item.GoldNumber);
        cfg_PlayerUpBase_number_list = root.PlayerUpBase.ToDictionary(item => item.TNumber);
        cfg_GameTips_list = root.GameTips.ToDictionary(item => item.ID);
    }

    public static int OnChangeGold(int addgold)
    {
        // A missing total counts as 0, so adding 50 to a new save stores and returns 50.
        int total_gold = PlayerPrefs.GetInt(DataEvents.Data_Total_Gold) + addgold;
        PlayerPrefs.SetInt(DataEvents.Data_Total_Gold, total_gold);
        return total_gold;
    }
}
