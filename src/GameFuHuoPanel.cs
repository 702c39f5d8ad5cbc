/*
 * Counts down six seconds on its button and closes itself when the time runs out or when the
 * button is pressed.
 */
using UnityEngine;
using FairyGUI;
public class GameFuHuoPanel : BasePanel
{
    private GButton btn_fuhuo;
    public float fuhuo_time;
    private bool isadsShow;

    public GameFuHuoPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPannel()
    {
        btn_fuhuo = contentPane.GetChild("btn_fuhuo").asButton;
        btn_fuhuo.onClick.Add(() =>
        {
            Debug.Log("复活了 ");
            ToCloseSelfUI();
            isadsShow = true;
        });
    }
    protected override void OnShown()
    {

        isadsShow = false;
        fuhuo_time = 6;
    }
    protected override void OnUpdate()
    {
        if (!isadsShow)
        {
            fuhuo_time -= Time.deltaTime;
            // The title shows whole seconds, e.g. 5.4 shows "5s"; once isadsShow is set by the
            // button, the countdown stops.
            btn_fuhuo.title = (int)fuhuo_time + "s";
            if (fuhuo_time < 0)
            {
                ToCloseSelfUI();
            }
        }
    }
}
