// Stand-in for the Unity player and its start scene: puts GameManager on a GameObject, then takes typed commands,
// runs the frames (1/30 s each) and prints the shown views.
using System;
using System.Linq;
using FairyGUI;
using UnityEngine;

public static class Player
{
    public static void Main(string[] args)
    {
        Boot();
        Console.WriteLine(Views());
        string line;
        while ((line = Console.ReadLine()) != null && line != "quit")
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Boot()
    {
        PlayerPrefs.Load();
        GRoot.inst = new GRoot();
        MonoBehaviour.all.Clear();
        Time.timers.Clear();
        Messenger.eventTable.Clear();
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("GameManager").AddComponent<GameManager>();
        Frame();
    }

    public static string Run(string line)
    {
        string[] a = line.Split(' ');
        string note = "";
        try
        {
            switch (a[0])
            {
                case "click": note = Click(a[1]); Frame(); break;
                case "key": Input.key = Enum.Parse<KeyCode>(a[1]); Frame(); break;
                case "wait": for (int i = 0; i < float.Parse(a[1]) * 30; i++) Frame(); break;
                case "open": GameManager.Instance.currentUiManager.ShowPanel(Enum.Parse<UIPanelType>(a[1])); Frame(); break;
                case "drag": Drag(a.Skip(1).Select(float.Parse).ToArray()); break;
                default: note = "unknown command\n"; break;
            }
        }
        catch (Exception e)
        {
            note = e + "\n";
        }
        return note + Views();
    }

    private static void Frame()
    {
        Time.time += Time.deltaTime;
        foreach (var t in Time.timers.ToArray())
        {
            if (t.at <= Time.time && Time.timers.Remove(t)) t.act();
        }
        foreach (var b in MonoBehaviour.all.ToArray()) b.Tick();
        Input.key = null;
        Input.mouseDown = false;
    }

    private static string Click(string path)
    {
        foreach (GComponent view in GRoot.inst.children.AsEnumerable().Reverse().ToArray())
        {
            GObject obj = view;
            bool ok = true;
            foreach (string name in path.Split('.'))
            {
                obj = obj.asCom?.GetChild(name);
                if (obj == null) break;
                ok &= obj.visible && obj.enabled;
            }
            if (obj == null) continue;
            if (!ok) return "refused: " + path + "\n";
            obj.Click();
            return "";
        }
        return "not found: " + path + "\n";
    }

    private static void Drag(float[] p)
    {
        int steps = Math.Max(1, (int)(Vector3.Distance(new Vector3(p[0], p[1], 0), new Vector3(p[2], p[3], 0)) / 9));
        Input.mouse = Input.mouseDown = true;
        for (int i = 0; i <= steps; i++)
        {
            Input.mousePosition = new Vector3(p[0] + (p[2] - p[0]) * i / steps, p[1] + (p[3] - p[1]) * i / steps, 0);
            Frame();
        }
        Input.mouse = false;
        Frame();
    }

    public static string Views()
    {
        return string.Join("\n", GRoot.inst.children.Select(v => v.name + ":" + Describe(v.asCom, "")));
    }

    private static string Describe(GComponent com, string prefix)
    {
        string s = string.Concat(com.controllers.Select(c => " " + prefix + c.name + "=" + c.selectedIndex));
        foreach (GObject obj in com.children.Where(c => c.visible))
        {
            string value = obj is GButton b && b.check ? b.selected.ToString() : obj.text;
            if (!string.IsNullOrEmpty(value) || !obj.enabled)
            {
                s += " " + prefix + obj.name + (string.IsNullOrEmpty(value) ? "" : "=" + value) + (obj.enabled ? "" : "(off)");
            }
            if (obj is GComponent sub) s += Describe(sub, prefix + obj.name + ".");
        }
        return s;
    }
}
