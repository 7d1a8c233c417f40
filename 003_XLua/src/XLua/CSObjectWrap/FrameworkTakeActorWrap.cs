/*
 * Exposes Framework.Take.Actor to Lua through xLua. __Register fills the instance method, getter
 * and setter tables and the class table, and each callback reads its arguments from the Lua stack,
 * calls the matching Actor member and pushes any result back. Instance callbacks take the Actor
 * from stack slot 1, so Lua calls use colon syntax, with the real arguments starting at slot 2.
 * Every callback looks up the ObjectTranslator for the calling Lua state and uses it to convert
 * values in both directions, and it turns any C# exception into a Lua error. Only PlayTake checks
 * its argument count and types, and it chooses among four forms.
 */
#pragma warning disable CS0108
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds only static callbacks and no state, so everything a callback needs arrives through the
    /// Lua state pointer L and the values on its stack.
    /// </summary>
    public class FrameworkTakeActorWrap
    {
        
		/// <summary>
		/// Has to run against a Lua state before Lua can index Actor instances or call the Actor
		/// class. It builds the instance side first and the class side second, and each Begin call
		/// is closed by its End call before the next one starts.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// The translator is found per Lua state, so this registration works for any state that
			// has one.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The same Type object keys both the instance registration and the class registration
			// below.
			System.Type type = typeof(Framework.Take.Actor);
			// The last three counts are 15, 10 and 5. They match the 15 method, 10 getter and 5
			// setter registrations that follow, so change them together when a member is added or
			// removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 15, 10, 5);
			
			
			// These strings are the names Lua code uses. For example, actor:PlayTake(...) looks up
			// "PlayTake" and reaches _m_PlayTake, so renaming a string here changes the Lua-facing
			// name without touching the C# method.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetScriptObject", _m_SetScriptObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayTakeStatic", _m_PlayTakeStatic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayTake", _m_PlayTake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TakePlayFinished", _m_TakePlayFinished);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateTake", _m_UpdateTake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDefault", _m_SetDefault);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateAnimator", _m_UpdateAnimator);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateTakeEnterAndTick", _m_UpdateTakeEnterAndTick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMovePoints", _m_GetMovePoints);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpot", _m_GetSpot);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetShieldOffset", _m_GetShieldOffset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTransform", _m_GetTransform);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDestinationMovePoint", _m_GetDestinationMovePoint);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetActive", _m_SetActive);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetVisible", _m_SetVisible);
			
			// Getters and setters live in separate tables. A property listed only here, such as
			// ScriptObject or GameObject, can be read from Lua but has no setter entry for
			// assignment.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ScriptObject", _g_get_ScriptObject);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActorAnimatorWrap", _g_get_ActorAnimatorWrap);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActorTakePlayManager", _g_get_ActorTakePlayManager);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AnimationManager", _g_get_AnimationManager);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameObject", _g_get_GameObject);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "PrepareTake", _g_get_PrepareTake);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DeadTake", _g_get_DeadTake);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "QteEffectTake", _g_get_QteEffectTake);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActiveType", _g_get_ActiveType);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentTake", _g_get_CurrentTake);
			
			// Only these five properties take writes from Lua, and each setter reads the new value
			// from slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "PrepareTake", _s_set_PrepareTake);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "DeadTake", _s_set_DeadTake);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "QteEffectTake", _s_set_QteEffectTake);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActiveType", _s_set_ActiveType);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentTake", _s_set_CurrentTake);
            
			
			// The nulls pass no custom metamethods or index handlers, so instance lookups go
			// through the tables filled above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// The class table gets __CreateInstance as its constructor. No static getters or
			// setters are registered between this call and EndClassRegister.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            
			
			
			// Closes the class registration that BeginClassRegister opened.
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// The attribute marks the static method as a native callback that Lua can call, which
        /// ahead-of-time Unity builds need. Every callback here has it and returns the number of
        /// values it left on the Lua stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			// Wraps the constructor so an exception thrown inside Actor's constructor becomes a
			// Lua error and does not escape into native code.
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
				// When called as Actor(), the stack holds only the class table, so a count of 1
				// means no constructor arguments. Actor(x) gives a count of 2, skips this branch
				// and ends at the error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					// Each call creates a new Actor, and the wrapper keeps no reference to it
					// after the push.
					Framework.Take.Actor gen_ret = new Framework.Take.Actor();
					// Pushes the new object to Lua, and later method calls receive that object in
					// slot 1.
					translator.Push(L, gen_ret);
                    
					// One result, the new Actor.
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// luaL_error raises a Lua error and does not return normally, so this return only
				// satisfies C#. The message is the "c# exception:" prefix followed by the
				// exception's full text.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument count test fails. No exception occurred, so the
            // message names the constructor instead.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.Actor constructor!");
            
        }
        
		
		/// <summary>
		/// Hands the value in slot 2 to SetScriptObject and leaves nothing on the stack for Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetScriptObject(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // FastGetCSObj reads slot 1 without checking its type. If the object there is not
                // an Actor, the cast throws InvalidCastException, which the catch turns into a Lua
                // error.
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
			    // Slot 2 is converted with the interface type IScriptObject as the target. If the
			    // result is not that interface, the cast throws and is reported through the catch.
			    Framework.Take.Actor.IScriptObject scriptObject = (Framework.Take.Actor.IScriptObject)translator.GetObject(L, 2, typeof(Framework.Take.Actor.IScriptObject));
				
				gen_to_be_invoked.SetScriptObject( scriptObject );
				
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Zero results, so a Lua caller that reads a return value gets nil.
            return 0;
        }
        
		
		/// <summary>
		/// Unlike PlayTake, this does no count or type check. Slots 2 to 4 are converted whatever
		/// they hold, and the call returns the single TakePlay that PlayTakeStatic produces.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PlayTakeStatic(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
			    Framework.Take.TakeData data = (Framework.Take.TakeData)translator.GetObject(L, 2, typeof(Framework.Take.TakeData));
			    // Both Actor arrays are converted before the call: the main targets from slot 3
			    // and the chorus targets from slot 4.
			    Framework.Take.Actor[] targets = (Framework.Take.Actor[])translator.GetObject(L, 3, typeof(Framework.Take.Actor[]));
			    Framework.Take.Actor[] chorusTargets = (Framework.Take.Actor[])translator.GetObject(L, 4, typeof(Framework.Take.Actor[]));
				
				    Framework.Take.TakePlay gen_ret = gen_to_be_invoked.PlayTakeStatic( data, targets, chorusTargets );
                    // The returned TakePlay is pushed as an object Lua can keep, for example to
                    // assign it later through the CurrentTake setter.
                    translator.Push(L, gen_ret);
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One result when the call succeeds.
            return 1;
        }
        
		
		/// <summary>
		/// Overloaded entry point. The number of stack slots, self included, selects one of four
		/// forms that take 4 to 7 arguments, and they are tried from longest to shortest.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PlayTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
            
            
                // The count includes the Actor in slot 1, so actor:PlayTake(data, main, chorus,
                // type) gives 5.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The count and every slot's type must both match. Slots 6 to 8 must be real
                // booleans, so actor:PlayTake(data, m, c, t, true, nil, false) gives 8, fails at
                // slot 7, matches none of the shorter counts and ends in the "invalid arguments"
                // error.
                if(gen_param_count == 8
                    && translator.Assignable<Framework.Take.TakeData>(L, 2)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 3)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 4)
                    && translator.Assignable<Framework.Take.TakeType>(L, 5)
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN 
                    && LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN 
                    && LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN )
                {
                    // Conversion starts only after all the checks have passed, so a branch that
                    // fails never converts anything.
                    Framework.Take.TakeData playTakeData = (Framework.Take.TakeData)translator.GetObject(L, 2, typeof(Framework.Take.TakeData));
                    Framework.Take.Actor[] mainTarget = (Framework.Take.Actor[])translator.GetObject(L, 3, typeof(Framework.Take.Actor[]));
                    Framework.Take.Actor[] chorusTargets = (Framework.Take.Actor[])translator.GetObject(L, 4, typeof(Framework.Take.Actor[]));
                    // TakeType is read through the generic translator.Get overload with an out
                    // variable, not through GetObject and a cast.
                    Framework.Take.TakeType takeType;translator.Get(L, 5, out takeType);
                    // The check above guarantees slot 6 holds a boolean, so lua_toboolean reads
                    // its exact value and never applies general Lua truthiness here.
                    bool useQteEffect = LuaAPI.lua_toboolean(L, 6);
                    bool useRandomRange = LuaAPI.lua_toboolean(L, 7);
                    bool needHideOtherActors = LuaAPI.lua_toboolean(L, 8);
                    
                        Framework.Take.TakePlay gen_ret = gen_to_be_invoked.PlayTake( playTakeData, mainTarget, chorusTargets, takeType, useQteEffect, useRandomRange, needHideOtherActors );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // Returns at once, so the shorter forms below are never tried with arguments
                    // that already matched.
                    return 1;
                }
                // Same as the eight-slot form without needHideOtherActors. actor:PlayTake(data, m,
                // c, t, true, false) gives 7 and lands here.
                if(gen_param_count == 7
                    && translator.Assignable<Framework.Take.TakeData>(L, 2)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 3)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 4)
                    && translator.Assignable<Framework.Take.TakeType>(L, 5)
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN 
                    && LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN )
                {
                    Framework.Take.TakeData playTakeData = (Framework.Take.TakeData)translator.GetObject(L, 2, typeof(Framework.Take.TakeData));
                    Framework.Take.Actor[] mainTarget = (Framework.Take.Actor[])translator.GetObject(L, 3, typeof(Framework.Take.Actor[]));
                    Framework.Take.Actor[] chorusTargets = (Framework.Take.Actor[])translator.GetObject(L, 4, typeof(Framework.Take.Actor[]));
                    Framework.Take.TakeType takeType;translator.Get(L, 5, out takeType);
                    bool useQteEffect = LuaAPI.lua_toboolean(L, 6);
                    bool useRandomRange = LuaAPI.lua_toboolean(L, 7);
                    
                        Framework.Take.TakePlay gen_ret = gen_to_be_invoked.PlayTake( playTakeData, mainTarget, chorusTargets, takeType, useQteEffect, useRandomRange );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Six slots pass only useQteEffect after the required four. For example,
                // actor:PlayTake(data, m, c, t, true) lands here.
                if(gen_param_count == 6
                    && translator.Assignable<Framework.Take.TakeData>(L, 2)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 3)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 4)
                    && translator.Assignable<Framework.Take.TakeType>(L, 5)
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN )
                {
                    Framework.Take.TakeData playTakeData = (Framework.Take.TakeData)translator.GetObject(L, 2, typeof(Framework.Take.TakeData));
                    Framework.Take.Actor[] mainTarget = (Framework.Take.Actor[])translator.GetObject(L, 3, typeof(Framework.Take.Actor[]));
                    Framework.Take.Actor[] chorusTargets = (Framework.Take.Actor[])translator.GetObject(L, 4, typeof(Framework.Take.Actor[]));
                    Framework.Take.TakeType takeType;translator.Get(L, 5, out takeType);
                    bool useQteEffect = LuaAPI.lua_toboolean(L, 6);
                    
                        Framework.Take.TakePlay gen_ret = gen_to_be_invoked.PlayTake( playTakeData, mainTarget, chorusTargets, takeType, useQteEffect );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five slots pass only the four required values, so no boolean checks apply.
                if(gen_param_count == 5
                    && translator.Assignable<Framework.Take.TakeData>(L, 2)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 3)
                    && translator.Assignable<Framework.Take.Actor[]>(L, 4)
                    && translator.Assignable<Framework.Take.TakeType>(L, 5))
                {
                    Framework.Take.TakeData playTakeData = (Framework.Take.TakeData)translator.GetObject(L, 2, typeof(Framework.Take.TakeData));
                    Framework.Take.Actor[] mainTarget = (Framework.Take.Actor[])translator.GetObject(L, 3, typeof(Framework.Take.Actor[]));
                    Framework.Take.Actor[] chorusTargets = (Framework.Take.Actor[])translator.GetObject(L, 4, typeof(Framework.Take.Actor[]));
                    Framework.Take.TakeType takeType;translator.Get(L, 5, out takeType);
                    
                        Framework.Take.TakePlay gen_ret = gen_to_be_invoked.PlayTake( playTakeData, mainTarget, chorusTargets, takeType );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, which includes counts below 5 or above 8. An
            // exception thrown inside a matching branch is reported by the catch instead.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.Actor.PlayTake!");
        }
        
		
		/// <summary>
		/// Passes a flag from slot 2 to TakePlayFinished and returns its bool to Lua as a Lua
		/// boolean.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TakePlayFinished(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                // Slot 2 is not type-checked. lua_toboolean gives false for nil, false or a
                // missing argument and true for anything else, so actor:TakePlayFinished() passes
                // false and actor:TakePlayFinished(0) passes true.
                bool _useQteTimeScale = LuaAPI.lua_toboolean(L, 2);
                
                    bool gen_ret = gen_to_be_invoked.TakePlayFinished( _useQteTimeScale );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                // This return sits inside the try, but the effect matches the other methods: one
                // result on success.
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Passes a time step from slot 2 to UpdateTake and returns nothing to Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                // lua_tonumber gives 0 for a missing or non-numeric argument, so
                // actor:UpdateTake() runs with dt = 0 rather than raising an error. A numeric
                // string such as "0.5" is converted to 0.5. The Lua double is narrowed to float
                // before the call.
                float dt = (float)LuaAPI.lua_tonumber(L, 2);
                
                gen_to_be_invoked.UpdateTake( dt );
                
                
                
                // Zero results.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Passes the clip in slot 2 to SetDefault and returns nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetDefault(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
			    // The converted value is cast to AnimationClip. If the conversion yields another
			    // type, the cast throws and the catch reports it as a Lua error.
			    UnityEngine.AnimationClip vClip = (UnityEngine.AnimationClip)translator.GetObject(L, 2, typeof(UnityEngine.AnimationClip));
				
				gen_to_be_invoked.SetDefault( vClip );
				
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		/// <summary>
		/// Passes a flag to UpdateAnimator. A nil or missing value counts as false, and any other
		/// non-false value counts as true.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateAnimator(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                bool vPlay = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.UpdateAnimator( vPlay );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Reads its argument the same way as UpdateTake: dt comes from slot 2, is 0 when absent
		/// and is narrowed to float, and no values come back.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateTakeEnterAndTick(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                // A Lua value such as 1/60 arrives as its nearest float.
                float dt = (float)LuaAPI.lua_tonumber(L, 2);
                
                gen_to_be_invoked.UpdateTakeEnterAndTick( dt );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Reads six arguments from slots 2 to 7 and pushes no results. Anything Lua gets from the
		/// call comes only through what GetMovePoints does to the list object passed in slot 7.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMovePoints(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                // The target type and the side come from slots 2 and 3 through translator.Get, in
                // that order.
                Framework.Battle.BattleTargetType elem;translator.Get(L, 2, out elem);
                Framework.Battle.BattleTargetSide side;translator.Get(L, 3, out side);
			    // Targets are accepted as any IEnumerable<Actor>, so a C# List or array of Actor
			    // fits the cast. GetSpot asks for a List at the same position.
			    System.Collections.Generic.IEnumerable<Framework.Take.Actor> targets = (System.Collections.Generic.IEnumerable<Framework.Take.Actor>)translator.GetObject(L, 4, typeof(System.Collections.Generic.IEnumerable<Framework.Take.Actor>));
                string movePointName = LuaAPI.lua_tostring(L, 5);
                // caseNull follows Lua truthiness, so only nil, false or a missing argument give
                // false.
                bool caseNull = LuaAPI.lua_toboolean(L, 6);
			    // Positions are fixed, so to reach the output list in slot 7, Lua must fill slots
			    // 2 to 6, for example by passing false for caseNull instead of leaving it out.
			    System.Collections.Generic.List<Framework.Take.IMovePoint> _ret_ = (System.Collections.Generic.List<Framework.Take.IMovePoint>)translator.GetObject(L, 7, typeof(System.Collections.Generic.List<Framework.Take.IMovePoint>));
                
                gen_to_be_invoked.GetMovePoints( elem, side, targets, movePointName, caseNull, _ret_ );
                
                
                
                // No results. The list from slot 7 is the only channel back to Lua.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Same shape as GetMovePoints, except targets must be a List&lt;Actor&gt;, the output list
		/// in slot 7 holds MoveClipPointInfo, and one more flag follows in slot 8.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSpot(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                Framework.Battle.BattleTargetType targetType;translator.Get(L, 2, out targetType);
                Framework.Battle.BattleTargetSide side;translator.Get(L, 3, out side);
			    System.Collections.Generic.List<Framework.Take.Actor> targets = (System.Collections.Generic.List<Framework.Take.Actor>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Framework.Take.Actor>));
                string spotPointName = LuaAPI.lua_tostring(L, 5);
                bool caseNull = LuaAPI.lua_toboolean(L, 6);
			    // Read from slot 7 as a List<MoveClipPointInfo>. GetSpot gets no other output
			    // channel, because this wrapper pushes nothing back.
			    System.Collections.Generic.List<Framework.Take.MoveClipPointInfo> _ret_ = (System.Collections.Generic.List<Framework.Take.MoveClipPointInfo>)translator.GetObject(L, 7, typeof(System.Collections.Generic.List<Framework.Take.MoveClipPointInfo>));
                // anotherSidePos comes after the output list, so it is the final argument, and
                // leaving it off passes false.
                bool anotherSidePos = LuaAPI.lua_toboolean(L, 8);
                
                // The arguments go to GetSpot in the same order they sit on the stack, slots 2 to
                // 8.
                gen_to_be_invoked.GetSpot( targetType, side, targets, spotPointName, caseNull, _ret_, anotherSidePos );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Passes another Actor from slot 2 and a Vector3 array from slot 3 to GetShieldOffset and
		/// pushes nothing back.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetShieldOffset(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
			    Framework.Take.Actor actor = (Framework.Take.Actor)translator.GetObject(L, 2, typeof(Framework.Take.Actor));
			    // Nothing is returned, so offsets written by GetShieldOffset reach Lua only
			    // through this array object, and only when Lua holds that same object.
			    UnityEngine.Vector3[] offsets = (UnityEngine.Vector3[])translator.GetObject(L, 3, typeof(UnityEngine.Vector3[]));
                
                // Zero results follow this call, so Lua has to read the array afterwards.
                gen_to_be_invoked.GetShieldOffset( actor, offsets );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Passes a name string from slot 2 to GetTransform and returns the Transform as the single
		/// result.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTransform(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                string name = LuaAPI.lua_tostring(L, 2);
                
                    // GetTransform alone decides what to return for the given name, and the
                    // wrapper pushes that value unchanged.
                    UnityEngine.Transform gen_ret = gen_to_be_invoked.GetTransform( name );
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Passes two MovePointInfo values and a flag to GetDestinationMovePoint and returns the
		/// MovePointInfo it computes.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetDestinationMovePoint(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                // Both points are read with translator.Get, the same path this wrapper uses for
                // TakeType and the battle target values.
                Framework.Take.MovePointInfo centerMovePoint;translator.Get(L, 2, out centerMovePoint);
                Framework.Take.MovePointInfo destinationMovePoint;translator.Get(L, 3, out destinationMovePoint);
                // exactDirectionPoint follows Lua truthiness, so a missing slot 4 passes false.
                bool exactDirectionPoint = LuaAPI.lua_toboolean(L, 4);
                
                    Framework.Take.MovePointInfo gen_ret = gen_to_be_invoked.GetDestinationMovePoint( centerMovePoint, destinationMovePoint, exactDirectionPoint );
                    // The computed MovePointInfo is pushed as the single result.
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Passes a flag from slot 2 to SetActive. Calling actor:SetActive() with no argument
		/// passes false.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetActive(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                bool vActive = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetActive( vActive );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Same argument handling as SetActive: actor:SetVisible(nil) and actor:SetVisible() both
		/// pass false.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetVisible(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
            
                bool vVisible = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetVisible( vVisible );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		/// <summary>
		/// Getters take the Actor from slot 1 and push exactly one value.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ScriptObject(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                // PushAny chooses how to push from the value's run-time type, while every other
                // getter here uses Push.
                translator.PushAny(L, gen_to_be_invoked.ScriptObject);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua, because no setter is registered for ActorAnimatorWrap.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ActorAnimatorWrap(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActorAnimatorWrap);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua, because no setter is registered for ActorTakePlayManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ActorTakePlayManager(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActorTakePlayManager);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua, because no setter is registered for AnimationManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AnimationManager(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AnimationManager);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua. GameObject has a getter but no setter entry.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_GameObject(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GameObject);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// PrepareTake is readable here and writable through _s_set_PrepareTake.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PrepareTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PrepareTake);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// DeadTake is readable here and writable through _s_set_DeadTake.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DeadTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DeadTake);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// QteEffectTake is readable here and writable through _s_set_QteEffectTake.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_QteEffectTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.QteEffectTake);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// ActiveType is readable here and writable through _s_set_ActiveType.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ActiveType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActiveType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CurrentTake is readable here and writable through _s_set_CurrentTake, for example with a
        /// TakePlay returned by PlayTake.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentTake);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters take the Actor from slot 1 and the new value from slot 2 and return no values.
        /// Each TakePlay setter assigns whatever the conversion yields.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PrepareTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                // The value from slot 2 goes through GetObject and a cast to TakePlay. A value of
                // another type throws, and the catch reports it.
                gen_to_be_invoked.PrepareTake = (Framework.Take.TakePlay)translator.GetObject(L, 2, typeof(Framework.Take.TakePlay));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same conversion and assignment as the PrepareTake setter, applied to DeadTake.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DeadTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DeadTake = (Framework.Take.TakePlay)translator.GetObject(L, 2, typeof(Framework.Take.TakePlay));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same conversion and assignment as the PrepareTake setter, applied to QteEffectTake.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_QteEffectTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.QteEffectTake = (Framework.Take.TakePlay)translator.GetObject(L, 2, typeof(Framework.Take.TakePlay));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ActiveType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                // ActivePlayClip.EType is read with translator.Get into a local and then assigned,
                // unlike the TakePlay setters, which use GetObject and a cast.
                Framework.Take.ActivePlayClip.EType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.ActiveType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same conversion and assignment as the PrepareTake setter, applied to CurrentTake.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentTake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.Actor gen_to_be_invoked = (Framework.Take.Actor)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentTake = (Framework.Take.TakePlay)translator.GetObject(L, 2, typeof(Framework.Take.TakePlay));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
