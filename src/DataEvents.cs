/*
 * PlayerPrefs key names for saved progress and settings.
 */
using UnityEngine;

public class DataEvents
{
    public static string Data_Total_Gold = "Data_Total_Gold";
    public static string Data_Game_Level = "Data_Game_Level";
    /// <summary>
    /// Kept as the gold upgrade count plus the ad upgrade count, and rewritten whenever either of
    /// them changes.
    /// </summary>
    public static string Data_UpGrade_Total_Number = "Data_UpGrade_Total_Number";
    public static string Data_UpGrade_Gold_Number = "Data_UpGrade_Gold_Number";
    /////广告升级量
    public static string Data_UpGrade_ads_Number = "Data_UpGrade_adsNumber";

    public static string Data_player_offline_time = "Data_player_offline_time";
    public static string Data_shouyi_money = "Data_shouyi_money";
    /// <summary>
    /// SetPanel stores 1 when sound should play and 0 when it is off.
    /// </summary>
    public static string Data_audio_state = "Data_audio_state";
    public static string Data_vitate_state = "Data_vitate_state";
    public static string Data_GameOver_Number = "Data_GameOver_Number";
}
