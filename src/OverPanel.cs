/*
 * Shows a fight's result and pays out the level's gold. OnShown reads Over_State (1 win, 2 loss)
 * to choose the success or failure gold and the view state, fills the level labels, rotates a tip
 * and counts the game over. btn_get pays the reward once and the ad message pays it twice. Both go
 * through OnBack, which advances the level on a win, returns to the main UI, rebuilds the scene
 * and may show a fullscreen ad.
 */
using UnityEngine;
using FairyGUI;
public class OverPanel : BasePanel
{
    private Controller c_state;
    private GTextField gold_txt;
    /// <summary>
    /// Keeps its previous value when Over_State is neither 1 nor 2.
    /// </summary>
    private int add_gold;
    private GButton btn_ads, btn_get;
    public OverPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPannel()
    {
        c_state = contentPane.GetController("c_state");
        gold_txt = contentPane.GetChild("gold_txt").asTextField;
        btn_ads = contentPane.GetChild("btn_ads").asButton;
        btn_get = contentPane.GetChild("btn_get").asButton;
        btn_ads.onClick.Add(() =>
        {
            AdsManager.Instance.GameShowReward(AdsEvents.GameOver_get_Gold_ads);
        });
        btn_get.onClick.Add(() =>
        {
            OnAddGold(1);
        });
        Messenger.AddListener(AdsEvents.GameOver_get_Gold_ads, OnFinishGold);
    }
    void OnFinishGold()
    {
        OnAddGold(2);
    }
    protected override void OnShown()
    {
        GameManager.Instance.isFireGame = false;
        OnScaleShow();
        if (GameManager.Instance.Over_State == 1)
        {
            c_state.selectedIndex = 1;
            add_gold = DataManager.cfg_LevelBase_list[GameManager.Instance.game_Level].GoldSucc;
        }
        else if (GameManager.Instance.Over_State == 2)
        {
            c_state.selectedIndex = 0;
            add_gold = DataManager.cfg_LevelBase_list[GameManager.Instance.game_Level].GoldFail;
        }
        gold_txt.text = add_gold.ToString();
        contentPane.GetChild("btn_totalgold").asButton.title = DataManager.OnChangeGold(0).ToString();
        for (int i = 1; i < 4; i++)
        {
            // Labels txt_1 to txt_3 show the previous, current and next level, e.g. level 5 gives
            // 4, 5 and 6.
            contentPane.GetChild("txt_" + i).text = (GameManager.Instance.game_Level + i - 2) + "";
        }
        OnTips();
        OnAddGameOver();
    }
    private void OnAddGameOver()
    {
        int number = PlayerPrefs.GetInt(DataEvents.Data_GameOver_Number) + 1;
        PlayerPrefs.SetInt(DataEvents.Data_GameOver_Number, number);
    }
    private void OnTips()
    {
        int cfg_GameTips_Number = DataManager.cfg_GameTips_list.Count;

        if (!PlayerPrefs.HasKey("Game_tip_index"))
        {
            PlayerPrefs.SetInt("Game_tip_index", 0);
        }
        // The saved index starts at 0, so the first tip shown is row 1, and it wraps back to 1
        // after the last row; e.g. with 5 tips the order is 1 to 5, then 1.
        int game_tip_index = PlayerPrefs.GetInt("Game_tip_index") + 1;
        if (game_tip_index > cfg_GameTips_Number)
        {
            game_tip_index = 1;
        }
        PlayerPrefs.SetInt("Game_tip_index", game_tip_index);
        contentPane.GetChild("txt_des").text = "小提示：" + DataManager.cfg_GameTips_list[game_tip_index].Des;
    }
    private void OnOverState()
    {
        if (c_state.selectedIndex == 0)
        {
            //失败 
        }
        else if (c_state.selectedIndex == 1)
        {
            GameManager.Instance.game_Level = GameManager.Instance.game_Level + 1;

            PlayerPrefs.SetInt(DataEvents.Data_Game_Level, GameManager.Instance.game_Level);

        }
    }

    public void OnAddGold(int _number)
    {
        // The multiplier is 1 for the plain claim and 2 from the ad message.
        DataManager.OnChangeGold(_number * add_gold);
        OnBack();
    }
    void OnBack()
    {

        OnOverState();
        _uiManager.MainUIManager();
        DrawEnergys.Instance.OnCleanList();
        GameManager.Instance.OnCreateScene();
        if (Messenger.eventTable.ContainsKey(AdsEvents.GameOver_get_Gold_ads))
        {
            Messenger.RemoveListener(AdsEvents.GameOver_get_Gold_ads, OnFinishGold);
        }
        // The fullscreen ad shows once the game-over counter reaches 3 or game_ads_time reaches
        // 120.
        if (PlayerPrefs.GetInt(DataEvents.Data_GameOver_Number) >= 3 || GameManager.Instance.game_ads_time >= 120f)
        {
            AdsManager.Instance.UI_ShowFullscreenVideo();//弹出广告
        }
        GameManager.Instance.audioSourceManager.ChangeBGM(0, 100);
        GameManager.Instance.audioSourceManager.DeleteClip();
    }

}
