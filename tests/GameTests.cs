/*
 * Drives the whole game through the Player stub's command strings and checks the printed view
 * text, the saved prefs and the scene counts. xUnit builds a fresh GameTests for each test, and
 * its constructor deletes the prefs file, captures console output and boots the game, so every
 * test starts from the same state. Run sends several commands and returns only the view text after
 * the last one.
 */
using System;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Collects all console output, so tests can look for lines the stubs print, such as
    /// AudioSource plays and the fullscreen ad. Tests run one at a time because Console, the prefs
    /// file and the game's static instances are shared.
    /// </summary>
    private readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        File.Delete("PlayerPrefs.json");
        Console.SetOut(log);
        Player.Boot();
    }

    private static string Run(params string[] lines) => Array.ConvertAll(lines, Player.Run)[^1];
    private static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// A unit destroyed during a frame still counts here until its deferred unparenting runs in a
    /// later frame.
    /// </summary>
    private static int Hong => SceneManage.Instance.HongParent.transform.childCount;
    private static int Lan => DrawEnergys.Instance.LanParent.transform.childCount;

    [Fact]
    public void StartShowsMainPanelWithGuide()
    {
        Assert.StartsWith("MainPanel: txt_Level=L 1 btn_totalgold=0 btn_power.c_state=0 btn_power.txt_gongji=13 btn_power.txt_fangyu=10 btn_power.txt_shengming=48", Player.Views());
        Assert.Contains("\nGuide:", Player.Views());
        Assert.DoesNotContain("Guide:", Run("click btn_stargame"));
        Assert.Contains("btn name = btn_stargame", log.ToString());
    }

    [Fact]
    public void UpgradeWithGoldOrTipWhenShort()
    {
        // At start btn_up is hidden or disabled, so the click is refused. After two seconds it
        // answers, but with no gold it shows the tip, which has closed 1.6 s later. After key G
        // the total reads 49900 and the button then shows 200.
        Assert.StartsWith("refused", Run("click btn_power.btn_up"));
        Assert.Contains("TipBox: title=金币不足", Run("wait 2", "click btn_power.btn_up"));
        Assert.DoesNotContain("TipBox", Run("wait 1.6"));
        Assert.Contains("=49900 btn_power.c_state=0 btn_power.txt_gongji=18 btn_power.txt_fangyu=12 btn_power.txt_shengming=57 btn_power.btn_up=200", Run("key G", "click btn_power.btn_up"));
        Assert.Equal(1, Pref(DataEvents.Data_UpGrade_Total_Number));
        Assert.Contains("play Audio/shengji", log.ToString());
    }

    [Fact]
    public void UpgradeByAdAgainAfterBattle()
    {
        Assert.Contains("gongji=18", Run("click btn_power.btn_free"));
        Assert.Contains("OverPanel", Run("click btn_stargame", "key F"));
        Assert.Contains("gongji=23", Run("click btn_get", "click btn_power.btn_free"));
        Assert.Equal(2, Pref(DataEvents.Data_UpGrade_Total_Number));
    }

    [Fact]
    public void FreeEnergyOnce()
    {
        Assert.Contains("btn_energy(off)", Run("click btn_energy.btn_up"));
        Assert.Equal(14, GameManager.Instance.game_power);
    }

    [Fact]
    public void GoldPanelRewardThenCountdown()
    {
        Assert.Contains("AddGoldPanel: txt_gold=100", Run("click btn_totalgold"));
        // The ad reward adds 100 gold, then btn_ads is off with a 30-second countdown, which the
        // 31-second wait outlasts.
        Assert.EndsWith("btn_totalgold=100", Run("click btn_ads").Split(" btn_power")[0]);
        Assert.EndsWith("btn_ads=30(off)", Run("click btn_totalgold"));
        Assert.EndsWith("txt_gold=100", Run("wait 31"));
        Assert.DoesNotContain("AddGoldPanel", Run("click btn_back"));
    }

    [Fact]
    public void SettingsSoundLevelSceneAndKept()
    {
        Run("click btn_set", "click btn_audio", "click btn_jian");
        Assert.Contains("stop Audio/bgm", log.ToString());
        Assert.Contains("L 2", Run("click btn_add"));
        Assert.Equal(12, GameManager.Instance.game_power);
        // Removing one red unit first shows that btn_scene rebuilds the level's full set of four.
        // The second Boot reloads the saved prefs, so level 2, the gold and the muted sound
        // survive a restart.
        GameObject.Destroy(SceneManage.Instance.HongParent.transform.GetChild(0).gameObject);
        Run("click btn_scene");
        Assert.Equal(4, Hong);
        Assert.DoesNotContain("SetPanel", Run("click btn_back", "key G"));
        log.GetStringBuilder().Clear();
        Player.Boot();
        Assert.StartsWith("MainPanel: txt_Level=L 2 btn_totalgold=50000", Player.Views());
        Assert.DoesNotContain("play", log.ToString());
    }

    [Fact]
    public void BattleStartChooseDrawUndo()
    {
        // The 200→272 drag is 72 pixels, so 8 steps of 9 pixels, each a quarter world unit at the
        // stub's 36 pixels per unit. A unit is placed at the press and then about every fourth
        // step, three in all. Lan = 3 after btn_cx shows the second line was taken back with its
        // cost refunded.
        Assert.StartsWith("FirePanel: c_figth=0 c_select=1 bar=10/100 fight_bar=0/3 btn_3(off) btn_4(off)", Run("click btn_stargame", "wait 1"));
        Assert.Equal(new Vector3(0, 24, -22), Camera.main.transform.position);
        Assert.StartsWith("refused", Run("click btn_stargame"));
        Assert.Contains("c_select=2 bar=4/100", Run("click btn_2", "drag 200 300 272 300"));
        Run("click btn_1", "drag 200 400 272 400", "click btn_cx");
        Assert.Equal(3, Lan);
        Assert.Equal(4, GameManager.Instance.game_power);
        Assert.Contains("c_figth=1", Run("click btn_stargame"));
    }

    [Fact]
    public void WinThenLoseThenFullscreenAd()
    {
        Assert.Contains("OverPanel: c_state=1 btn_totalgold=0 txt_1=0 txt_2=1 txt_3=2 gold_txt=100", Run("click btn_stargame", "drag 200 300 520 300", "click btn_stargame", "wait 10"));
        Assert.StartsWith("MainPanel: txt_Level=L 2 btn_totalgold=200", Run("click btn_ads"));
        Assert.Equal(2, Pref(DataEvents.Data_Game_Level));
        Assert.Equal(0, Lan);
        Assert.Equal(4, Hong);
        Assert.Contains("OverPanel: c_state=0 btn_totalgold=200 txt_1=1 txt_2=2 txt_3=3 gold_txt=60", Run("click btn_stargame", "drag 360 300 370 300", "click btn_stargame", "wait 20"));
        Assert.StartsWith("MainPanel: txt_Level=L 2 btn_totalgold=260", Run("click btn_get"));
        Assert.DoesNotContain("fullscreen", log.ToString());
        Run("click btn_stargame", "key F", "click btn_get");
        Assert.Contains("fullscreen", log.ToString());
    }

    [Fact]
    public void FightRangeIntervalDamageDeath()
    {
        GameObject hong = SceneManage.Instance.HongParent;
        // Only the two units made below take part. The one on LanParent must hurt the red one 7.5
        // units away within a second and remove it by 2.2 s.
        for (int i = Hong - 1; i >= 0; i--) GameObject.Destroy(hong.transform.GetChild(i).gameObject);
        People red = People.OnCreate(1, "10,2", new Vector3(0, 0, 7.5f), hong, true);
        People.OnCreate(4, "8,5", Vector3.zero, DrawEnergys.Instance.LanParent, false);
        GameManager.Instance.isFireGame = true;
        Run("wait 1");
        Assert.Equal(2.5f, red.health);
        Run("wait 1.2");
        Assert.Equal(0, Hong);
    }

    [Fact]
    public void ReviveCountsDownOrCloses()
    {
        Assert.Contains("GameFuHuoPanel: btn_fuhuo=5s", Run("open GameFuHuoPanel"));
        Assert.DoesNotContain("FuHuo", Run("wait 6"));
        Assert.DoesNotContain("FuHuo", Run("open GameFuHuoPanel", "click btn_fuhuo"));
    }

    [Fact]
    public void ShopPopsIn()
    {
        Run("open ShopPanel");
        Assert.Equal(0.5f, GRoot.inst.GetChild("ShopPanel").scale.x);
        Run("wait 0.4");
        Assert.Equal(1f, GRoot.inst.GetChild("ShopPanel").scale.x);
    }
}
