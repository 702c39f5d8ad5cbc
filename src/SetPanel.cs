/*
 * Settings screen with a sound toggle and buttons that step the level up or down. Each level step
 * saves the new level, calls SceneManage.OnCreatePeople with it and refreshes the main panel's
 * label and power.
 */
using UnityEngine;
using FairyGUI;
public class SetPanel : BasePanel
{
    private GButton btn_audio, btn_vitate;
    public SetPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPannel()
    {
        contentPane.GetChild("btn_back").onClick.Add(() =>
        {
            ToOtherPanel(UIPanelType.MainPanel, true, false);
        });

        btn_audio = contentPane.GetChild("btn_audio").asButton;
        btn_audio.onChanged.Add(() =>
        {
            Debug.Log("btn_audio= " + btn_audio.selected);
            // A selected toggle saves 0 and an unselected one saves 1. OnChengAudioVitate then
            // plays audio on 1 or stops it on 0, and sets the toggle to match.
            PlayerPrefs.SetInt(DataEvents.Data_audio_state, btn_audio.selected ? 0 : 1);
            OnChengAudioVitate();
        });
        contentPane.GetChild("btn_add").onClick.Add(() =>
        {
            // The level is written to PlayerPrefs immediately, so it is kept without finishing a
            // fight.
            GameManager.Instance.game_Level++;
            PlayerPrefs.SetInt(DataEvents.Data_Game_Level, GameManager.Instance.game_Level);
            SceneManage.Instance.OnCreatePeople(GameManager.Instance.game_Level);
            MainPanel.Instace.OnGetGameLevel();
        });
        contentPane.GetChild("btn_jian").onClick.Add(() =>
        {
            // Lowering the level stops at 1.
            if (GameManager.Instance.game_Level > 1)
            {
                GameManager.Instance.game_Level--;
                PlayerPrefs.SetInt(DataEvents.Data_Game_Level, GameManager.Instance.game_Level);
                SceneManage.Instance.OnCreatePeople(GameManager.Instance.game_Level);
                MainPanel.Instace.OnGetGameLevel();
            }
        });

        contentPane.GetChild("btn_scene").onClick.Add(() =>
        {
            GameManager.Instance.OnCreateSceneTest();
        });
    }
    protected override void OnShown()
    {
        OnScaleShow();
    }
    private void OnChengAudioVitate()
    {
        if (PlayerPrefs.GetInt(DataEvents.Data_audio_state) == 1)
        {
            btn_audio.selected = false;
            GameManager.Instance.audioSourceManager.PlayAudio();
        }
        else
        {
            btn_audio.selected = true;
            GameManager.Instance.audioSourceManager.StopAudio();
        }
    }
}
