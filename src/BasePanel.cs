/*
 * Base for UI panels. The constructor builds the view from the package item named after the panel
 * type. Show attaches the view to the root, then runs the init hook and then the shown hook. Hide
 * runs the hide hook before it disposes the view. Subclasses override the hooks, and UIManager
 * owns the panel list and calls Show, Update and Hide.
 */
using UnityEngine;
using FairyGUI;
public class BasePanel
{
    public GComponent contentPane;
    protected UIManager _uiManager;
    private string packageName;
    public BasePanel(string packageName, UIPanelType uiPanelType, UIManager uiManager)
    {
        this.packageName = packageName;
        _uiManager = uiManager;
        contentPane = UIPackage.CreateObject(packageName, uiPanelType.ToString()).asCom;
    }

    protected virtual void OnInitPannel()
    {
    }
    protected virtual void OnShown()
    {
    }
    protected virtual void OnUpdate()
    {
    }
    protected virtual void OnHide()
    {
    }
    public void Show()
    {
        GRoot.inst.AddChild(contentPane);
        OnInitPannel();
        OnShown();
    }
    public void Update()
    {
        OnUpdate();
    }
    public void Hide()
    {
        OnHide();
        contentPane.Dispose();
    }
    protected void ToOtherPanel(UIPanelType type, bool closeSelf, bool openOther)
    {
        if (closeSelf)
        {
            // Closing first takes this panel out of the manager's list before the next panel is
            // created and shown.
            ToCloseSelfUI();
        }
        if (openOther)
        {
            _uiManager.ShowPanel(type);
        }
    }
    protected void ToCloseSelfUI()
    {
        _uiManager.HidePanel(this);
    }
    protected void OnScaleShow()
    {
        contentPane.scale = new Vector2(0.5f, 0.5f);
        contentPane.TweenScale(new Vector2(1f, 1f), 0.3f);
    }
    protected void OnSendTipBoxUI(string msg)
    {
        // The tip is added to the root, not to contentPane, so disposing this panel in Hide does
        // not remove it.
        GComponent tip = UIPackage.CreateObject(packageName, "TipBox").asCom;
        tip.GetChild("title").text = msg;
        GRoot.inst.AddChild(tip);
    }
}
