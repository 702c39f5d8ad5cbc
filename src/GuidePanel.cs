/*
 * A component whose XML setup does nothing; OnGuideBtn makes a button log its name and data, then
 * dispose this component.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
public class GuidePanel : GComponent
{
    public override void ConstructFromXML(XML cxml)
    {

    }
    public void OnGuideBtn(GButton btn, string data)
    {
        btn.onClick.Add(() =>
        {
            Debug.Log("btn name = " + btn.name + "    DataName = " + data);
            Dispose();
        });
    }
}
