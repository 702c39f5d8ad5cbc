/*
 * Offers a gold reward that is claimed by watching a rewarded ad. OnShown subscribes OnFinish to
 * the Add_Gold_ads message and OnHide unsubscribes it, so the reward only lands while the panel is
 * shown. OnFinish credits the amount through MainPanel, sets game_ads_gold to 31 and returns to
 * the main panel. While that value stays above zero, OnUpdate keeps the ad button disabled and
 * titled with its whole part.
 */
using UnityEngine;
using FairyGUI;
public class AddGoldPanel : BasePanel
{
    private GButton btn_ads;
    private GTextField txt_gold;
    public int gold_number;
    public AddGoldPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPannel()
    {
        contentPane.GetChild("btn_back").onClick.Add(() =>
        {
            ToOtherPanel(UIPanelType.MainPanel, true, false);
        });
        btn_ads = contentPane.GetChild("btn_ads").asButton;
        txt_gold = contentPane.GetChild("txt_gold").asTextField;
        btn_ads.onClick.Add(() =>
        {
            AdsManager.Instance.GameShowReward(AdsEvents.Add_Gold_ads);
        });

    }
    void OnFinish()
    {
        GameManager.Instance.game_ads_gold = 31f;
        MainPanel.Instace.OnChangeGold(gold_number);
        ToOtherPanel(UIPanelType.MainPanel, true, false);
    }
    protected override void OnShown()
    {
        Messenger.AddListener(AdsEvents.Add_Gold_ads, OnFinish);
        // The row is one past the stored gold upgrade count, which is zero when unset, so it is
        // the same row MainPanel prices the next upgrade from; e.g. a count of 3 reads row 4.
        gold_number = DataManager.cfg_PlayerUpBase_gold_list[PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Gold_Number) + 1].Gold;
        txt_gold.text = gold_number.ToString();
        OnScaleShow();
    }
    protected override void OnUpdate()
    {
        if (GameManager.Instance.game_ads_gold > 0)
        {
            btn_ads.title = ((int)GameManager.Instance.game_ads_gold).ToString();
            btn_ads.enabled = false;
            btn_ads.GetChild("free").visible = false;
        }
        else
        {
            btn_ads.title = "";
            btn_ads.enabled = true;
            btn_ads.GetChild("free").visible = true;
        }
    }
    protected override void OnHide()
    {
        if (Messenger.eventTable.ContainsKey(AdsEvents.Add_Gold_ads))
        {
            Messenger.RemoveListener(AdsEvents.Add_Gold_ads, OnFinish);
        }
    }
}
