/*
 * A panel with no setup of its own; showing it only runs OnScaleShow.
 */
using UnityEngine;
using FairyGUI;
public class ShopPanel : BasePanel
{
    public ShopPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPannel()
    {
    }
    protected override void OnShown()
    {
        OnScaleShow();
    }
}
