/*
 * Drives the battle screen from placing units to the result. OnShown resets c_figth to the placing
 * state, marks the first unit button as chosen and enables unit buttons by unlock level; c_select
 * changes pass the chosen index to DrawEnergys. The start button sets c_figth to 1 and isFireGame,
 * after which OnUpdate compares the child counts of HongParent and LanParent each frame, stores
 * Over_State 2 or 1 and opens OverPanel two seconds later.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
public class FirePanel : BasePanel
{
    public static FirePanel Instace;
    private Controller c_figth, c_select;
    private GButton btn_stargame;
    private GProgressBar bar;
    private GSlider fight_bar;
    private GButton btn_cx;
    public FirePanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
        Instace = this;
    }

    protected override void OnInitPannel()
    {
        c_figth = contentPane.GetController("c_figth");
        c_select = contentPane.GetController("c_select");
        bar = contentPane.GetChild("bar").asProgress;
        fight_bar = contentPane.GetChild("fight_bar").asSlider;
        btn_cx = contentPane.GetChild("btn_cx").asButton;
        btn_stargame = contentPane.GetChild("btn_stargame").asButton;

        btn_stargame.onClick.Add(() =>
        {
            Debug.Log("屏幕比例============" + Screen.width + "     " + Screen.height + "    " + Screen.width / (Screen.height * 1f));
            // Screens wider than 0.562 width-to-height get the main camera moved over one second;
            // e.g. 1080x1920 gives 0.5625, just over the limit.
            if (Screen.width / (Screen.height * 1f) > 0.562f)
            {
                Camera.main.transform.DOMove(new Vector3(0, 28, -20), 1f);
            }

            GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.kaizhan, 80);
            c_figth.selectedIndex = 1;
            DrawEnergys.Instance.isDrawWar = false;
            GameManager.Instance.isFireGame = true;
        });

        c_select.onChanged.Add(() =>
        {
            Debug.Log("当前选择的==" + c_select.selectedIndex);
            DrawEnergys.Instance.OnSelectPrefab(c_select.selectedIndex);
            // Buttons are named btn_1 to btn_4, so the loop shows the xz marker only on the
            // selected one; a selected index of 0 marks none.
            for (int i = 1; i < 5; i++)
            {
                if (i == c_select.selectedIndex)
                {
                    contentPane.GetChild("btn_" + c_select.selectedIndex).asButton.GetChild("xz").visible = true;
                }
                else
                {
                    contentPane.GetChild("btn_" + i).asButton.GetChild("xz").visible = false;
                }
            }
        });
        btn_cx.onClick.Add(() =>
        {
            DrawEnergys.Instance.BackLast();
        });
    }
    protected override void OnShown()
    {
        // The fight bar's range is HongParent's child count at show time, and OnUpdate then sets
        // its value to the current count.
        fight_bar.max = SceneManage.Instance.HongParent.transform.childCount;
        bar.value = GameManager.Instance.game_power;
        btn_stargame.visible = false;
        c_figth.selectedIndex = 0;
        DrawEnergys.Instance.isDrawWar = true;
        for (int i = 1; i < 5; i++)
        {
            if (i == 1)
            {
                contentPane.GetChild("btn_" + i).asButton.GetChild("xz").visible = true;
            }
            else
            {
                contentPane.GetChild("btn_" + i).asButton.GetChild("xz").visible = false;
            }
            // Row i of the unit table decides whether btn_i is usable; e.g. UnLock 3 keeps it
            // disabled on levels 1 and 2.
            if (DataManager.cfg_BingLockBase_list[i].UnLock <= GameManager.Instance.game_Level)
            {
                contentPane.GetChild("btn_" + i).enabled = true;
            }
            else
            {
                contentPane.GetChild("btn_" + i).enabled = false;
            }

        }
    }
    protected override void OnUpdate()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            ToOtherPanel(UIPanelType.OverPanel, false, true);
        }

        // Before the fight starts, the start button appears once LanParent has at least one child,
        // and the power bar is refreshed from game_power.
        if (!GameManager.Instance.isFireGame)
        {
            if (DrawEnergys.Instance.LanParent.transform.childCount > 0)
            {
                btn_stargame.visible = true;
                bar.value = GameManager.Instance.game_power;
            }

        }
        if (c_figth.selectedIndex == 1 && GameManager.Instance.isFireGame)
        {
            fight_bar.value = SceneManage.Instance.HongParent.transform.childCount;

            // HongParent still having children while LanParent has none counts as a loss.
            // isFireGame is cleared at once so neither branch fires again during the two-second
            // delay.
            if (SceneManage.Instance.HongParent.transform.childCount > 0 && DrawEnergys.Instance.LanParent.transform.childCount <= 0)
            {
                GameManager.Instance.isFireGame = false;
                GameManager.Instance.isPlayerSL = true;
                GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.shibai, 100);
                GTween.DelayedCall(2f).OnComplete(() =>
                {
                    GameManager.Instance.Over_State = 2;
                    ToOtherPanel(UIPanelType.OverPanel, false, true);
                });
            }
            // The reverse case is a win; when both are empty, neither branch runs and the fight
            // continues.
            if (SceneManage.Instance.HongParent.transform.childCount <= 0 && DrawEnergys.Instance.LanParent.transform.childCount > 0)
            {
                GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("Effects/shengli"));
                go.transform.position = Vector3.zero;
                GameObject.Destroy(go, 3f);
                GameManager.Instance.isFireGame = false;
                GameManager.Instance.isPlayerSL = true;
                GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.shengli, 100);
                GTween.DelayedCall(2f).OnComplete(() =>
                {
                    GameManager.Instance.Over_State = 1;
                    ToOtherPanel(UIPanelType.OverPanel, false, true);
                });
            }

        }
    }
}
