// Stand-in for NGUI (global namespace): the widgets, panel, button and EventDelegate that the game
// binds. They keep their values only; nothing is drawn. Clicks arrive as SendMessage("OnClick").
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        Center,
        BottomLeft
    }

    public Pivot rawPivot = Pivot.Center;
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UIPanel : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public void OnClick()
    {
        if (enabled)
            EventDelegate.Execute(onClick);
    }
}

public class EventDelegate
{
    public delegate void Callback();

    internal Callback m_Callback;

    public EventDelegate(Callback call)
    {
        m_Callback = call;
    }

    public void Execute()
    {
        if (m_Callback != null)
            m_Callback();
    }

    // 같은 콜백은 두 번 넣지 않는다
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list)
        {
            if (d.m_Callback == callback)
                return d;
        }
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
            return;
        foreach (EventDelegate d in list.ToArray())
            d.Execute();
    }
}
