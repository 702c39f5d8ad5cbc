/*
 * Runs the main menu: level label, gold total, unit stats and the gold or ad upgrade buttons. Gold
 * upgrades and ad upgrades each keep a PlayerPrefs counter. Every upgrade rewrites the total as
 * their sum, which OnGetShuXing uses to pick the stats row, while the gold counter alone picks the
 * next price. Ad rewards arrive as Messenger messages that are registered in OnInitPannel and
 * removed in OnHide. OnUpdate calls OnPlayerUp every frame to refresh the price and button state.
 */
using UnityEngine;
using FairyGUI;
public class MainPanel : BasePanel
{
    public static MainPanel Instace;
    private GButton btn_stargame, btn_power, btn_energy, btn_gold;
    private GTextField txt_Level;
    /// <summary>
    /// total_gold mirrors the saved gold after each OnChangeGold; upNeedGold is the next gold
    /// upgrade price, refreshed every frame.
    /// </summary>
    public int total_gold, upNeedGold;
    /// <summary>
    /// Seconds during which an unaffordable upgrade still shows state 0 with a disabled button,
    /// before it switches to state 1.
    /// </summary>
    private float show_huiTime;
    private GameObject go_effect;
    public MainPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
        Instace = this;
    }

    protected override void OnInitPannel()
    {
        btn_stargame = contentPane.GetChild("btn_stargame").asButton;
        btn_power = contentPane.GetChild("btn_power").asButton;
        btn_energy = contentPane.GetChild("btn_energy").asButton;
        btn_gold = contentPane.GetChild("btn_totalgold").asButton;
        txt_Level = contentPane.GetChild("txt_Level").asTextField;
        btn_power.soundVolumeScale = 0;
        btn_energy.soundVolumeScale = 0;
        contentPane.GetChild("btn_set").onClick.Add(() =>
        {
            ToOtherPanel(UIPanelType.SetPanel, false, true);
        });
        contentPane.GetChild("btn_totalgold").onClick.Add(() =>
        {
            ToOtherPanel(UIPanelType.AddGoldPanel, false, true);
        });
        btn_stargame.onClick.Add(() =>
        {
            Debug.Log("开始游戏");
            GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.kaishi, 100);
            GameManager.Instance.Over_State = 0;
            GameManager.Instance.currentUiManager.GameUIManager();
            GameManager.Instance.OnFightCamera();

        });
        btn_power.GetChild("btn_up").onClick.Set(() =>
        {

            btn_power.GetChild("btn_up").asButton.soundVolumeScale = 0;
            Debug.Log("升级=====金币升级 ==" + upNeedGold + "   " + total_gold);
            // The counters are written before OnChangeGold and OnPlayerUp so that the new price
            // and stats read the upgraded level; e.g. a gold count of 2 and an ad count of 1
            // become 3 and a total of 4.
            if (upNeedGold <= total_gold)
            {

                int gold_number = PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Gold_Number) + 1;
                int number = gold_number + PlayerPrefs.GetInt(DataEvents.Data_UpGrade_ads_Number);
                PlayerPrefs.SetInt(DataEvents.Data_UpGrade_Gold_Number, gold_number);
                PlayerPrefs.SetInt(DataEvents.Data_UpGrade_Total_Number, number);

                OnChangeGold(-upNeedGold);
                OnPlayerUp();
                AddEffect();
            }
            else
            {
                OnSendTipBoxUI("金币不足");
            }
        });
        btn_power.GetChild("btn_free").onClick.Set(() =>
        {
            Debug.Log("升级=====广告升级");
            AdsManager.Instance.GameShowReward(AdsEvents.ShuXing_Up_ads);

        });
        btn_energy.GetChild("btn_up").onClick.Add(() =>
        {
            AdsManager.Instance.GameShowReward(AdsEvents.Add_Power_ads);
        });
        Messenger.AddListener(AdsEvents.ShuXing_Up_ads, OnFinishShuXing);
        Messenger.AddListener(AdsEvents.Add_Power_ads, OnFinishAddPower);
    }
    void OnFinishAddPower()
    {
        Debug.Log("免费加能量=====");
        // OnGetGameLevel resets power from the level table each time the panel is shown, which
        // drops these 4 extra points.
        GameManager.Instance.game_power += 4;
        btn_energy.enabled = false;
    }
    void OnFinishShuXing()
    {
        // Same counter update as the gold upgrade, but on the ad counter and without spending
        // gold.
        int ads_number = PlayerPrefs.GetInt(DataEvents.Data_UpGrade_ads_Number) + 1;
        int number = ads_number + PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Gold_Number);
        PlayerPrefs.SetInt(DataEvents.Data_UpGrade_ads_Number, ads_number);
        PlayerPrefs.SetInt(DataEvents.Data_UpGrade_Total_Number, number);
        AddEffect();
    }
    private void AddEffect()
    {
        ///播放升级音效
        GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.shengji, 100);
        // The effect is created once and placed in the button's effect graph; later calls replay
        // its particle system instead of instantiating again.
        if (go_effect == null)
        {
            var go = Resources.Load("Effects/shengji");
            go_effect = (GameObject)GameObject.Instantiate(go);
            go_effect.transform.localPosition = new Vector3(0, 0, 100f);
            go_effect.transform.localScale = new Vector3(500f, 500f, 500f);
            go_effect.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
            btn_power.GetChild("effect").asGraph.SetNativeObject(new GoWrapper(go_effect));
        }
        else if (go_effect.GetComponent<ParticleSystem>())
        {
            go_effect.GetComponent<ParticleSystem>().Play();
        }
        OnGetShuXing();
    }

    protected override void OnShown()
    {

        show_huiTime = 2;
        OnGetGameLevel();
        OnChangeGold(0);
        OnGetShuXing();
    }
    public void OnChangeGold(int addgold)
    {
        total_gold = DataManager.OnChangeGold(addgold);
        btn_gold.title = total_gold + "";
    }

    public void OnGetGameLevel()
    {
        txt_Level.text = "L " + GameManager.Instance.game_Level;
        GameManager.Instance.game_power = DataManager.cfg_LevelBase_list[GameManager.Instance.game_Level].Power;
    }

    void OnPlayerUp()
    {
        int _upNumber = PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Gold_Number);
        upNeedGold = DataManager.cfg_PlayerUpBase_gold_list[_upNumber + 1].Gold;
        btn_power.GetChild("btn_up").asButton.title = upNeedGold.ToString();

        // show_huiTime only counts down while this runs each frame; an affordable price sets it to
        // 0, so any later shortfall shows state 1 at once.
        show_huiTime -= Time.deltaTime;
        if (total_gold >= upNeedGold)
        {
            show_huiTime = 0;
            btn_power.GetController("c_state").selectedIndex = 0;
            btn_power.GetChild("btn_up").enabled = true;
        }
        else
        {
            // E.g. right after OnShown sets 2 with too little gold, the button stays disabled in
            // state 0 for about two seconds.
            if (show_huiTime > 0)
            {
                btn_power.GetController("c_state").selectedIndex = 0;
                btn_power.GetChild("btn_up").enabled = false;
            }
            else
            {
                btn_power.GetController("c_state").selectedIndex = 1;
            }
        }

    }

    protected override void OnUpdate()
    {
        OnPlayerUp();
        if (Input.GetKeyDown(KeyCode.U))
        {
            Debug.Log("gold number===" + PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Gold_Number) + "    " + upNeedGold);
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            OnChangeGold(50000);
        }
    }
    private void OnGetShuXing()
    {
        int _upNumber = PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Total_Number);
        Debug.Log("_upNumber============" + _upNumber);
        // The row is chosen by the total upgrade count, not the gold count.
        PlayerUpBase item = DataManager.cfg_PlayerUpBase_number_list[_upNumber];

        string[] buBing = item.BuBing.Split(',');
        string[] gongjian = item.GongJianShou.Split(',');
        string[] dunpai = item.DunPai.Split(',');
        string[] paobing = item.PaoBing.Split(',');

        // Each float sum is truncated, e.g. 10.5 + 12.4 + 8 + 20 = 50.9 becomes 50; fangyu is half
        // of DunPai field 0.
        int gongji = (int)(float.Parse(buBing[1]) + float.Parse(gongjian[1]) + float.Parse(dunpai[1]) + float.Parse(paobing[1]));
        int shengming = (int)(float.Parse(buBing[0]) + float.Parse(gongjian[0]) + float.Parse(dunpai[0]) + float.Parse(paobing[0]));
        int fangyu = (int)(float.Parse(dunpai[0]) / 2f);
        // The bonus equals the total count up to 9 and is 10 from then on, e.g. 4 upgrades add 4
        // and 15 add 10.
        if (_upNumber <= 9)
        {
            gongji = gongji + _upNumber;
            shengming = shengming + _upNumber;
            fangyu = fangyu + _upNumber;
        }
        else
        {
            gongji = gongji + 10;
            shengming = shengming + 10;
            fangyu = fangyu + 10;
        }


        btn_power.GetChild("txt_gongji").text = gongji.ToString();
        btn_power.GetChild("txt_fangyu").text = fangyu.ToString();
        btn_power.GetChild("txt_shengming").text = shengming.ToString();

    }

    protected override void OnHide()
    {
        if (Messenger.eventTable.ContainsKey(AdsEvents.Add_Power_ads))
        {
            Messenger.RemoveListener(AdsEvents.Add_Power_ads, OnFinishAddPower);
        }
        if (Messenger.eventTable.ContainsKey(AdsEvents.ShuXing_Up_ads))
        {
            Messenger.RemoveListener(AdsEvents.ShuXing_Up_ads, OnFinishShuXing);
        }
    }
}
