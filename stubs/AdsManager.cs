// Stand-in for the ad service: no video is shown; a rewarded video counts as watched and its event is broadcast.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void GameShowReward(string eventName)
    {
        Debug.Log("AdsManager: rewarded video watched, " + eventName);
        Messenger.Broadcast(eventName);
    }

    public void UI_ShowFullscreenVideo()
    {
        Debug.Log("AdsManager: fullscreen video");
        PlayerPrefs.SetInt(DataEvents.Data_GameOver_Number, 0);
        GameManager.Instance.game_ads_time = 0;
    }
}
