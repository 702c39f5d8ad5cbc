// Stand-in for FairyGUI's display objects: nothing is drawn; each object keeps its name, text, state and listeners.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI;

public class GObject
{
    public string name;
    public bool visible = true, enabled = true;
    public float width, height;
    public Vector3 position;
    public Vector2 scale = new Vector2(1, 1);
    public GComponent parent;
    public EventListener onClick = new EventListener();
    internal string gear;
    public virtual string text { get; set; }
    public GButton asButton => this as GButton;
    public GTextField asTextField => this as GTextField;
    public GProgressBar asProgress => this as GProgressBar;
    public GSlider asSlider => this as GSlider;
    public GGraph asGraph => this as GGraph;
    public GComponent asCom => this as GComponent;

    internal virtual void Click() => onClick.Call();

    /// <summary>
    /// Here the scale jumps to endValue once the duration passes, and nothing is returned.
    /// FairyGUI's TweenScale animates the scale gradually and returns a GTweener.
    /// </summary>
    public void TweenScale(Vector2 endValue, float duration) => Time.After(duration, () => scale = endValue);

    /// <summary>
    /// This stub only detaches the object from its parent. FairyGUI's Dispose also destroys the
    /// underlying display object.
    /// </summary>
    public void Dispose()
    {
        parent?.children.Remove(this);
        parent = null;
    }
}

public class GComponent : GObject
{
    internal List<GObject> children = new List<GObject>();
    internal List<Controller> controllers = new List<Controller>();
    internal List<Transition> transitions = new List<Transition>();

    public GObject GetChild(string name) => children.Find(c => c.name == name);
    public Controller GetController(string name) => controllers.Find(c => c.name == name);
    public Transition GetTransition(string name) => transitions.Find(t => t.name == name);

    public void AddChild(GObject child)
    {
        children.Add(child);
        child.parent = this;
    }

    public virtual void ConstructFromXML(Utils.XML cxml) { }
}

public class GRoot : GComponent
{
    public static GRoot inst = new GRoot();

    public GRoot()
    {
        width = Screen.width;
        height = Screen.height;
    }
}

public class GButton : GComponent
{
    public bool selected;
    public float soundVolumeScale = 1;
    public EventListener onChanged = new EventListener();
    internal bool check;
    internal string relatedController;
    internal int relatedPage;
    public string title { get => text; set => text = value; }

    internal override void Click()
    {
        if (check)
        {
            selected = !selected;
            onChanged.Call();
        }
        if (relatedController != null)
        {
            parent.GetController(relatedController).selectedIndex = relatedPage;
        }
        base.Click();
    }
}

public class GTextField : GObject { }

public class GProgressBar : GObject
{
    public double value, max = 100;
    public override string text => value + "/" + max;
}

public class GSlider : GProgressBar { }

public class GGraph : GObject
{
    public void SetNativeObject(GoWrapper obj) { }
}

public class GoWrapper
{
    public GoWrapper(GameObject go) { }
}

public class Controller
{
    public string name;
    public EventListener onChanged = new EventListener();
    internal GComponent owner;
    private int index;

    // a page change sets the children of a look gear on this controller touchable again
    public int selectedIndex
    {
        get => index;
        set
        {
            if (index == value) return;
            index = value;
            owner.children.FindAll(c => c.gear == name).ForEach(c => c.enabled = true);
            onChanged.Call();
        }
    }
}

public class Transition
{
    public string name;
    internal float time;

    public void Play(Action onComplete) => Time.After(time, onComplete);
}

public class EventListener
{
    private Action callbacks;

    public void Add(Action callback) => callbacks += callback;
    public void Set(Action callback) => callbacks = callback;
    internal void Call() => callbacks?.Invoke();
}

public class GTweener
{
    internal float delay;

    public void OnComplete(Action callback) => Time.After(delay, callback);
}

public static class GTween
{
    public static GTweener DelayedCall(float delay) => new GTweener { delay = delay };
}
