/*
 * Lets C# code call a Lua table through the interfaces IScriptObject and ITakeEventReceiver. Each
 * interface method looks up a function with the same name on the referenced table and calls it
 * with the table as its first (self) argument, followed by the converted C# arguments. Any results
 * the Lua function returns are discarded. The table reference and the Lua environment come from
 * LuaBase through the constructor, and every call uses them. A failed lookup, a missing function
 * and an error raised inside Lua are all reported as C# exceptions by ThrowExceptionFromError,
 * which is passed the stack height from before the call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state of its own. The luaReference and luaEnv members it reads come from LuaBase
    /// and identify the Lua table that every method dispatches to.
    /// </summary>
    public class FrameworkTakeActorIScriptObjectBridge : LuaBase, Framework.Take.Actor.IScriptObject, Framework.Take.ITakeEventReceiver
    {
        /// <summary>
        /// The reference is an integer handle to the backing table in the Lua registry. It goes
        /// straight to LuaBase and is read back later as luaReference.
        /// </summary>
        public FrameworkTakeActorIScriptObjectBridge(int reference, XLua.LuaEnv luaenv) : base(reference, luaenv)
        {
        }
        
        /// <summary>
        /// Factory with the (reference, luaenv) shape that returns the bridge typed as LuaBase. It
        /// does nothing beyond calling the constructor.
        /// </summary>
        public static XLua.LuaBase __Create(int reference, XLua.LuaEnv luaenv)
        {
            return new FrameworkTakeActorIScriptObjectBridge(reference, luaenv);
        }
        public void Update()
        {
            IntPtr L = luaEnv.L;
            // load_error_func pushes the environment's error handler. The returned oldTop is that
            // handler's stack index, which is later given to pcall, so oldTop - 1 is the stack
            // height before this method ran. Every exit path goes back to that height. Example: on
            // an empty stack the handler sits at index 1, so oldTop is 1 and the final settop(0)
            // leaves the stack empty.
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            // Pushes the backing table, so the stack is now [handler, table].
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "Update");
            // Protected lookup that replaces the key with table["Update"], giving [handler, table,
            // value]. A nonzero result means the lookup itself raised an error, for example inside
            // an __index metamethod, and the error object is on top.
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                // Passing the pre-call height lets the error path reset the stack before the
                // exception leaves this method.
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // A nil or non-function value is reported the same way as a Lua error: the message is
            // pushed so that it is on top when ThrowExceptionFromError reads it.
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function Update");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // Copies the table above the function, then removes the original below it. This turns
            // [handler, table, func] into [handler, func, table], so the table is passed as self,
            // just as a colon call in Lua would pass it.
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            // One argument (self) and zero results. The handler at index oldTop processes any
            // error before pcall returns nonzero.
            int error = LuaAPI.lua_pcall(L, 1, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            // Pops the handler. pcall has already consumed the function and its argument, so the
            // stack is back at its pre-call height.
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Same dispatch as Update, calling the table's OnDestroy with only self.
        /// </summary>
        public void OnDestroy()
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnDestroy");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnDestroy");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            int error = LuaAPI.lua_pcall(L, 1, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Same dispatch with one boolean pushed after self, so pcall is told there are 2
        /// arguments.
        /// </summary>
        public void SetActive(bool is_active)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "SetActive");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function SetActive");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_active);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Same shape as SetActive, forwarding is_visible to the Lua SetVisible.
        /// </summary>
        public void SetVisible(bool is_visible)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "SetVisible");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function SetVisible");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_visible);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Calls the Lua GetMovePoints with self plus six arguments, pushed in the order of this
        /// method's parameters. Zero results are requested, so nothing the Lua side returns reaches
        /// this method.
        /// </summary>
        public void GetMovePoints(Framework.Battle.BattleTargetType type,Framework.Battle.BattleTargetSide side,System.Collections.Generic.IEnumerable<Framework.Take.Actor> targets,string slot_name,bool use_range_type,System.Collections.Generic.ICollection<Framework.Take.IMovePoint> points)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "GetMovePoints");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function GetMovePoints");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            // Each enum argument goes through a push helper specific to its type.
            translator.PushFrameworkBattleBattleTargetType(L, type);
            translator.PushFrameworkBattleBattleTargetSide(L, side);
            // targets and points are declared as interfaces, so PushAny is used; it chooses how to
            // push based on the object's runtime type.
            translator.PushAny(L, targets);
            LuaAPI.lua_pushstring(L, slot_name);
            LuaAPI.lua_pushboolean(L, use_range_type);
            translator.PushAny(L, points);
            
            // 7 = self + type, side, targets, slot_name, use_range_type, points.
            int error = LuaAPI.lua_pcall(L, 7, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Like GetMovePoints, but targets and infos have concrete list types and are pushed with
        /// translator.Push, and an extra is_need_offset flag is appended.
        /// </summary>
        public void GetSpot(Framework.Battle.BattleTargetType type,Framework.Battle.BattleTargetSide side,Framework.Take.ActorList targets,string slot_name,bool use_range_type,Framework.Take.MoveClipPointInfoList infos,bool is_need_offset)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "GetSpot");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function GetSpot");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.PushFrameworkBattleBattleTargetType(L, type);
            translator.PushFrameworkBattleBattleTargetSide(L, side);
            translator.Push(L, targets);
            LuaAPI.lua_pushstring(L, slot_name);
            LuaAPI.lua_pushboolean(L, use_range_type);
            translator.Push(L, infos);
            LuaAPI.lua_pushboolean(L, is_need_offset);
            
            // 8 = self + the seven pushed arguments, the last of which is is_need_offset.
            int error = LuaAPI.lua_pcall(L, 8, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Forwards the target actor and the Vector3 array after self, so pcall is told there are 3
        /// arguments.
        /// </summary>
        public void GetShieldOffset(Framework.Take.Actor target,UnityEngine.Vector3[] point_array)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "GetShieldOffset");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function GetShieldOffset");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, target);
            translator.Push(L, point_array);
            
            int error = LuaAPI.lua_pcall(L, 3, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// HitType is pushed with its own helper, the hit point name as a Lua string, and both
        /// arrays with translator.Push. Self plus four arguments makes 5.
        /// </summary>
        public void OnHit(Framework.Take.HitType hit_type,string hit_point,int[] hit_effect,Framework.Take.Actor[] target)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnHit");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnHit");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.PushFrameworkTakeHitType(L, hit_type);
            LuaAPI.lua_pushstring(L, hit_point);
            translator.Push(L, hit_effect);
            translator.Push(L, target);
            
            int error = LuaAPI.lua_pcall(L, 5, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// The single enum argument is pushed with the generic translator.Push rather than a
        /// type-specific helper.
        /// </summary>
        public void OnBlood(Framework.Take.BloodType blood_type)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnBlood");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnBlood");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, blood_type);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// OnLogicEnd, OnPlayFinish and OnWait share this shape: the TakePlay instance is the only
        /// argument after self.
        /// </summary>
        public void OnLogicEnd(Framework.Take.TakePlay take_play)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnLogicEnd");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnLogicEnd");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, take_play);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Forwards the TakePlay to the Lua OnPlayFinish, in the same way as OnLogicEnd.
        /// </summary>
        public void OnPlayFinish(Framework.Take.TakePlay take_play)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnPlayFinish");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnPlayFinish");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, take_play);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Forwards the TakePlay to the Lua OnWait, in the same way as OnLogicEnd.
        /// </summary>
        public void OnWait(Framework.Take.TakePlay take_play)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnWait");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnWait");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, take_play);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Forwards qte_name as a Lua string after self.
        /// </summary>
        public void OnQte(string qte_name)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnQte");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnQte");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushstring(L, qte_name);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Forwards is_show as a Lua boolean after self, so pcall is told there are 2 arguments.
        /// </summary>
        public void OnFireHeroSpiritUI(bool is_show)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnFireHeroSpiritUI");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnFireHeroSpiritUI");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_show);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Forwards is_back as a Lua boolean to the table's OnChangeToSpirit.
        /// </summary>
        public void OnChangeToSpirit(bool is_back)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnChangeToSpirit");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnChangeToSpirit");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_back);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
        /// <summary>
        /// Takes the same argument as OnChangeToSpirit but dispatches to the Lua OnPlayHeroSkill.
        /// </summary>
        public void OnPlayHeroSkill(bool is_back)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            
            LuaAPI.lua_getref(L, this.luaReference);

            LuaAPI.xlua_pushasciistring(L, "OnPlayHeroSkill");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnPlayHeroSkill");
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_back);
            
            int error = LuaAPI.lua_pcall(L, 2, 0, oldTop);
            if (error != 0)
            {
                luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            
            // As in every method here, the stack ends at oldTop - 1, so repeated calls do not pile
            // up stack slots.
            LuaAPI.lua_settop(L, oldTop - 1);
        }
        
    }
}
