/*
 * Ordered list of key/value parameters with a fold flag, plus a static callback that any code can
 * raise to request a repaint.
 */
using System;
using System.Collections.Generic;

public class ExchangeFlatbuffData
{
    public bool IsFold;
    public static Action OnRepaint;
    public List<KeyValuePair<string,object>> _lst_param    = new List<KeyValuePair<string, object>>();
    public void AddValue(string key,object value)
    {
        // Duplicate keys are kept.
        _lst_param.Add(new KeyValuePair<string, object>(key, value));
    }
    public static void RepaintEditor()
    {
        if (OnRepaint != null)
        {
            OnRepaint();
        }
    }
}
