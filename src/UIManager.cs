/*
 * Creates, tracks and removes panels. ShowPanel instantiates the class named after the panel type,
 * and the two UI-switching methods clear all panels before showing the main or fight panel.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
public class UIManager
{
    private List<BasePanel> panels = new List<BasePanel>();

    public BasePanel ShowPanel(UIPanelType type)
    {
        // Type.GetType with a bare name finds only a namespace-less class in the calling assembly.
        // The class needs a (string, UIPanelType, UIManager) constructor.
        BasePanel panel = (BasePanel)Activator.CreateInstance(Type.GetType(type.ToString()), "Main", type, this);
        panels.Add(panel);
        panel.Show();
        return panel;
    }
    public void HidePanel(BasePanel panel)
    {
        // Hiding runs only for listed panels, so a second call on the same panel does nothing.
        if (panels.Remove(panel))
        {
            panel.Hide();
        }
    }
    private void HideAll()
    {
        foreach (BasePanel panel in panels.ToArray())
        {
            HidePanel(panel);
        }
    }
    public void MainUIManager()
    {
        HideAll();
        BasePanel main = ShowPanel(UIPanelType.MainPanel);
        if (GameManager.Instance.game_Level == 1)
        {
            GuidePanel guide = (GuidePanel)UIPackage.CreateObject("Main", "Guide");
            GRoot.inst.AddChild(guide);
            guide.OnGuideBtn(main.contentPane.GetChild("btn_stargame").asButton, "btn_stargame");
        }
    }
    public void GameUIManager()
    {
        HideAll();
        ShowPanel(UIPanelType.FirePanel);
    }
    public void Update()
    {
        // The loop walks a copy and rechecks membership because one panel's update may hide
        // others.
        foreach (BasePanel panel in panels.ToArray())
        {
            if (panels.Contains(panel))
            {
                panel.Update();
            }
        }
    }
}
