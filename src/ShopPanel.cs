using UnityEngine;
using FairyGUI;
public class ShopPanel : BasePanel
{
    public ShopPanel(string packageName, UIPanelType uiPanelTypeype, UIManager uiManager) : base(packageName, uiPanelTypeype, uiManager)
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
