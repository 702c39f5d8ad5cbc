/*
 * When built from XML, centers itself on the root view, plays its t_noads transition and disposes
 * itself when that transition ends.
 */
using UnityEngine;
using FairyGUI;
public class TipBoxUI : GComponent
{
    public override void ConstructFromXML(FairyGUI.Utils.XML cxml)
    {
        base.ConstructFromXML(cxml);
        position = new Vector3((GRoot.inst.width - this.width) / 2, (GRoot.inst.height - this.height) / 2, -1000);
        GetTransition("t_noads").Play(() =>
        {
            Dispose();
        });
    }
}
