/*
 * Message keys that pair a rewarded-ad request with the listener that grants its reward.
 */
using UnityEngine;

public class AdsEvents
{
    public static string ShuXing_Up_ads = "ShuXing_Up_ads";

    public static string GameOver_get_Gold_ads = "GameOver_get_Gold_ads";

    public static string Add_Power_ads = "Add_Power_ads";
    public static string Add_Gold_ads = "Add_Gold_ads";
}
