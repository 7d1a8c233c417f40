// Stand-in for LinkText (hyperlink Text component, Unity UI snippet): a Text with an href click event that Lua can subscribe to.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

public class LinkText : Text
{
    [Serializable]
    public class HrefClickEvent : UnityEvent<string>
    {
    }

    HrefClickEvent _onHrefClick = new HrefClickEvent();

    public HrefClickEvent onHrefClick
    {
        get { return _onHrefClick; }
        set { _onHrefClick = value; }
    }
}
