// Stand-in for LinkText (hyperlink Text component, Unity UI snippet): a Text and the type of its href click event.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

public class LinkText : Text
{
    [Serializable]
    public class HrefClickEvent : UnityEvent<string>
    {
    }
}
