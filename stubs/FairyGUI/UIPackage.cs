// Stand-in for FairyGUI's packages: a package is an XML file under Resources/, one element a view,
// whose child elements (button, text, progress, slider, graph, com, controller, transition) make its children.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI;

public static class UIPackage
{
    private static Dictionary<string, XElement> items = new Dictionary<string, XElement>();

    public static void AddPackage(string descFilePath)
    {
        XElement root = XElement.Parse(Resources.Load<TextAsset>(descFilePath).text);
        foreach (XElement e in root.Elements())
        {
            items["ui://" + root.Attribute("name").Value + "/" + e.Name.LocalName] = e;
        }
    }

    public static GObject CreateObject(string pkgName, string resName)
    {
        string url = "ui://" + pkgName + "/" + resName;
        GComponent view = UIObjectFactory.extensions.TryGetValue(url, out Type type) ? (GComponent)Activator.CreateInstance(type) : new GComponent();
        // An unknown item throws KeyNotFoundException here, whereas FairyGUI's CreateObject logs
        // an error and returns null.
        Build(view, items[url]);
        view.name = resName;
        view.ConstructFromXML(new Utils.XML());
        return view;
    }

    private static GObject Build(GObject obj, XElement e)
    {
        obj.name = (string)e.Attribute("name");
        obj.text = (string)e.Attribute("text");
        obj.width = (float?)e.Attribute("width") ?? 0;
        obj.height = (float?)e.Attribute("height") ?? 0;
        obj.gear = (string)e.Attribute("gear");
        if (obj is GButton button)
        {
            button.check = (string)e.Attribute("mode") == "check";
            button.relatedController = (string)e.Attribute("controller");
            button.relatedPage = (int?)e.Attribute("page") ?? 0;
        }
        if (obj is GComponent com)
        {
            foreach (XElement c in e.Elements())
            {
                switch (c.Name.LocalName)
                {
                    case "controller":
                        var controller = new Controller { name = (string)c.Attribute("name"), owner = com };
                        controller.selectedIndex = (int?)c.Attribute("selected") ?? 0;
                        com.controllers.Add(controller);
                        break;
                    case "transition":
                        com.transitions.Add(new Transition { name = (string)c.Attribute("name"), time = (float)c.Attribute("time") });
                        break;
                    case "button": com.AddChild(Build(new GButton(), c)); break;
                    case "text": com.AddChild(Build(new GTextField(), c)); break;
                    case "progress": com.AddChild(Build(new GProgressBar(), c)); break;
                    case "slider": com.AddChild(Build(new GSlider(), c)); break;
                    case "graph": com.AddChild(Build(new GGraph(), c)); break;
                    default: com.AddChild(Build(new GComponent(), c)); break;
                }
            }
        }
        return obj;
    }
}

public static class UIObjectFactory
{
    internal static Dictionary<string, Type> extensions = new Dictionary<string, Type>();

    public static void SetPackageItemExtension(string url, Type type) => extensions[url] = type;
}
