/*
 * Draws a debug overlay of actor attributes while IsEnable is set. Each OnGUI call asks a function
 * in a Lua module for a BattleActorList. For each item it places a toggle near the item's head
 * position and, when that toggle is on, a label with the item's key=value pairs. Toggle states are
 * kept per id across frames.
 */
using UnityEngine;
using System ;
using System.Collections.Generic ;
using System.Linq ;
using XLua ;

public class BattleAttrItem
{
    public long          id ;
    public Vector3       VecHead ;
    public bool          NeedShow ;
    /// <summary>
    /// A list of pairs rather than a dictionary, so duplicate keys are kept and printed in the
    /// order they were added.
    /// </summary>
    public List<KeyValuePair<string, int>> dic = new List<KeyValuePair<string, int>>() ;

    public void AddItem(string key, int value)
    {
        dic.Add(new KeyValuePair<string, int>(key, value) ) ;
    }

    public override string ToString()
    {
        // For example, entries ("hp",10) and ("atk",3) give "hp=10\natk=3"; an empty list gives an
        // empty string.
        return string.Join("\n", dic.Select(m => string.Format("{0}={1}", m.Key, m.Value)).ToArray()) ;
    }
}

public class BattleActorList
{
    public List<BattleAttrItem> lst = new List<BattleAttrItem>() ;

    public void Add(BattleAttrItem item)
    {
        lst.Add(item) ;
    }
}
    
public class BattleAttrEditor : MonoBehaviour
{
    private BattleActorList                 _lst_temp ;
    private Dictionary<long, bool>          _dic = new Dictionary<long, bool>() ;
    public bool                             IsEnable ;

    void OnGUI()
    {
        if (!IsEnable) return ;
        _lst_temp = (BattleActorList)GetTableValue("GetBattleInfos", typeof(BattleActorList)) ;
        if (_lst_temp == null) return ;
        foreach(var item in _lst_temp.lst)
        {
            // GUI space has its origin at the top left, screen space at the bottom left, so y is
            // flipped (height 1080, y 200 gives 880). This overwrites the item's field and sets z
            // to 0.
            item.VecHead = new Vector3(item.VecHead.x, Screen.height - item.VecHead.y) ;
            // An id seen for the first time starts unchecked; entries are never removed, so a
            // state survives frames where the id is absent.
            _dic[item.id] = GUI.Toggle(new Rect((Vector2)item.VecHead + new Vector2(0, -50f), new Vector2(100f, 20f)),   _dic.ContainsKey(item.id) ? _dic[item.id] : false,  "x") ;
            if(_dic[item.id])
            {
                GUI.Label(new Rect((Vector2)item.VecHead + new Vector2(50f, -50f), new Vector2(200f, 500f)), item.ToString()) ;
            }
        }
    }
    
    /// <summary>
    /// Looks up the module table by path on every call and invokes the named function; the caller
    /// casts the returned object.
    /// </summary>
    private static object GetTableValue(string func, Type ret_type, params object[] p)
    {
        LuaTable Module = LuaEngine.GetLuaTable("Game.Modules.Battle.BattleGmCmd") ;
        return LuaEngine.InvokeByName(Module, func, false, p, ret_type);
    }
}
