/*
 * Exposes Framework.Take.TakePlay to Lua through xLua. __Register fills the instance method,
 * getter and setter tables for the type and adds one static function to the class table. Each
 * entry is a static callback that Lua calls with the raw state pointer: it finds the
 * ObjectTranslator for that state, reads the receiving TakePlay from stack slot 1 and any
 * arguments from the slots after it, calls the matching C# member, pushes the result and returns
 * how many values it pushed. Overloaded members pick a C# overload from the argument count and the
 * Lua types, and end in a Lua error naming the member when nothing fits. Any C# exception thrown
 * inside a callback is caught and raised again as a Lua error carrying the exception text.
 */
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds only static callbacks plus an empty constructor and keeps no state of its own, so each
    /// call depends only on the Lua stack and on the translator found for the calling state.
    /// </summary>
    public class FrameworkTakeTakePlayWrap
    {
        /// <summary>
        /// Empty; all binding work happens in the static members below.
        /// </summary>
        public FrameworkTakeTakePlayWrap()
        {
        }

        /// <summary>
        /// The order of calls matters here. BeginObjectRegister pushes the method, getter and
        /// setter tables that the -3, -2 and -1 indices below address, and EndObjectRegister
        /// consumes them. Every instance-member RegisterFunc therefore has to sit between those two
        /// calls, and the class-level registration has to come after them.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Framework.Take.TakePlay);
            // The counts 22, 26 and 15 equal the numbers of method, getter and setter RegisterFunc
            // calls that follow, and they serve as table preallocation sizes. The leading 0
            // matches the absence of metamethods. Adding or removing an entry below means changing
            // the matching count.
            Utils.BeginObjectRegister(type, L, translator, 0, 22, 26, 15, -1);
            // Slot -3 is the method table. Each name registered here becomes callable as
            // take:Name(...) from Lua, with the instance arriving in stack slot 1 of the callback.
            Utils.RegisterFunc(L, -3, "SetEnd", _m_SetEnd);
            Utils.RegisterFunc(L, -3, "GetTargetActor", _m_GetTargetActor);
            Utils.RegisterFunc(L, -3, "GetActorList", _m_GetActorList);
            Utils.RegisterFunc(L, -3, "FindTakePlay", _m_FindTakePlay);
            // This instance Play takes no arguments. A static Play with the same name is
            // registered separately on the class table, so take:Play() and TakePlay.Play(...)
            // reach different callbacks.
            Utils.RegisterFunc(L, -3, "Play", _m_Play);
            Utils.RegisterFunc(L, -3, "Resume", _m_Resume);
            Utils.RegisterFunc(L, -3, "Pause", _m_Pause);
            Utils.RegisterFunc(L, -3, "Interrupt", _m_Interrupt);
            Utils.RegisterFunc(L, -3, "Stop", _m_Stop);
            Utils.RegisterFunc(L, -3, "Initialize", _m_Initialize);
            Utils.RegisterFunc(L, -3, "Sample", _m_Sample);
            Utils.RegisterFunc(L, -3, "GetGroup", _m_GetGroup);
            Utils.RegisterFunc(L, -3, "GetTrack", _m_GetTrack);
            Utils.RegisterFunc(L, -3, "GetClip", _m_GetClip);
            Utils.RegisterFunc(L, -3, "Update", _m_Update);
            Utils.RegisterFunc(L, -3, "Tick", _m_Tick);
            Utils.RegisterFunc(L, -3, "IsLessEqual", _m_IsLessEqual);
            Utils.RegisterFunc(L, -3, "Enter", _m_Enter);
            Utils.RegisterFunc(L, -3, "Exit", _m_Exit);
            Utils.RegisterFunc(L, -3, "Reset", _m_Reset);
            Utils.RegisterFunc(L, -3, "OnDestroy", _m_OnDestroy);
            Utils.RegisterFunc(L, -3, "StartStun", _m_StartStun);

            // Slot -2 is the getter table. All 26 names are readable from Lua, but 11 of them
            // (TakePriority, TakeData, EventReceiver, Length, IsPaused, State, CameraRoot,
            // PlotActorGroups, IsLogicEnd, Actor and _groups) have no setter below, so this
            // wrapper offers Lua no way to assign them.
            Utils.RegisterFunc(L, -2, "TakePriority", _g_get_TakePriority);
            Utils.RegisterFunc(L, -2, "TakeData", _g_get_TakeData);
            Utils.RegisterFunc(L, -2, "EventReceiver", _g_get_EventReceiver);
            Utils.RegisterFunc(L, -2, "Length", _g_get_Length);
            Utils.RegisterFunc(L, -2, "IsPaused", _g_get_IsPaused);
            Utils.RegisterFunc(L, -2, "State", _g_get_State);
            Utils.RegisterFunc(L, -2, "CameraRoot", _g_get_CameraRoot);
            Utils.RegisterFunc(L, -2, "PlotActorGroups", _g_get_PlotActorGroups);
            Utils.RegisterFunc(L, -2, "IsLogicEnd", _g_get_IsLogicEnd);
            Utils.RegisterFunc(L, -2, "PreviousTime", _g_get_PreviousTime);
            Utils.RegisterFunc(L, -2, "CurrentTime", _g_get_CurrentTime);
            Utils.RegisterFunc(L, -2, "CameraPriority", _g_get_CameraPriority);
            Utils.RegisterFunc(L, -2, "Actor", _g_get_Actor);
            Utils.RegisterFunc(L, -2, "Next", _g_get_Next);
            Utils.RegisterFunc(L, -2, "ActorMoveInfo", _g_get_ActorMoveInfo);
            Utils.RegisterFunc(L, -2, "IsEditor", _g_get_IsEditor);
            Utils.RegisterFunc(L, -2, "HostileTargets", _g_get_HostileTargets);
            Utils.RegisterFunc(L, -2, "FriendlyTargets", _g_get_FriendlyTargets);
            Utils.RegisterFunc(L, -2, "Black_Screen_Effect_Root", _g_get_Black_Screen_Effect_Root);
            Utils.RegisterFunc(L, -2, "Effect_Root", _g_get_Effect_Root);
            Utils.RegisterFunc(L, -2, "_receiver_reference", _g_get__receiver_reference);
            Utils.RegisterFunc(L, -2, "_groups", _g_get__groups);
            Utils.RegisterFunc(L, -2, "CameraOriginalInfo", _g_get_CameraOriginalInfo);
            Utils.RegisterFunc(L, -2, "TakeCamera", _g_get_TakeCamera);
            Utils.RegisterFunc(L, -2, "MainActorInfo", _g_get_MainActorInfo);
            Utils.RegisterFunc(L, -2, "SceneController", _g_get_SceneController);

            // Slot -1 is the setter table. Each setter receives the instance in slot 1 and the
            // value being assigned in slot 2, as produced by a Lua assignment such as
            // take.CurrentTime = 2.
            Utils.RegisterFunc(L, -1, "PreviousTime", _s_set_PreviousTime);
            Utils.RegisterFunc(L, -1, "CurrentTime", _s_set_CurrentTime);
            Utils.RegisterFunc(L, -1, "CameraPriority", _s_set_CameraPriority);
            Utils.RegisterFunc(L, -1, "Next", _s_set_Next);
            Utils.RegisterFunc(L, -1, "ActorMoveInfo", _s_set_ActorMoveInfo);
            Utils.RegisterFunc(L, -1, "IsEditor", _s_set_IsEditor);
            Utils.RegisterFunc(L, -1, "HostileTargets", _s_set_HostileTargets);
            Utils.RegisterFunc(L, -1, "FriendlyTargets", _s_set_FriendlyTargets);
            Utils.RegisterFunc(L, -1, "Black_Screen_Effect_Root", _s_set_Black_Screen_Effect_Root);
            Utils.RegisterFunc(L, -1, "Effect_Root", _s_set_Effect_Root);
            Utils.RegisterFunc(L, -1, "_receiver_reference", _s_set__receiver_reference);
            Utils.RegisterFunc(L, -1, "CameraOriginalInfo", _s_set_CameraOriginalInfo);
            Utils.RegisterFunc(L, -1, "TakeCamera", _s_set_TakeCamera);
            Utils.RegisterFunc(L, -1, "MainActorInfo", _s_set_MainActorInfo);
            Utils.RegisterFunc(L, -1, "SceneController", _s_set_SceneController);

            // Closes the instance registration and pops the three tables. The null arguments leave
            // the optional extra handlers unset.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Opens the class table with __CreateInstance as its constructor callback. The -4
            // index on the next line addresses that class table, which sits beneath the helper
            // tables pushed by this call.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            // Registers the only static member exposed for the type. Lua reaches it as
            // TakePlay.Play(...) on the class table, never through an instance.
            Utils.RegisterFunc(L, -4, "Play", _m_Play_xlua_st_);
            Utils.EndClassRegister(type, L, translator);
        }
		
		/// <summary>
		/// MonoPInvokeCallback marks a static method that native Lua code calls back into. AOT
		/// builds need it to generate the native entry point. Every callback in this class carries
		/// it.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // Calling the type as a constructor from Lua always ends here with an error. Lua code
            // therefore only handles TakePlay objects that C# has pushed to it, for example as a
            // call result or a getter value.
            return LuaAPI.luaL_error(L, "Framework.Take.TakePlay does not have a constructor!");
        }

        /// <summary>
        /// Zero-argument instance calls like this one never check the argument count: extra Lua
        /// arguments are ignored, and returning 0 gives Lua no result values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetEnd(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The cast is the only check that slot 1 holds a TakePlay. Calling with a dot
                // instead of a colon, or passing some other object, makes the cast or the call
                // throw, and the catch turns that into a Lua error.
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.SetEnd(  );
			} catch (System.Exception gen_e) {
				// Concatenating the exception uses its ToString, so the Lua error text carries the
				// C# exception type, message and stack trace after the "c# exception:" prefix.
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }

        
        /// <summary>
        /// Dispatcher for the static TakePlay.Play overloads. It is called on the class table, so
        /// there is no receiver and the arguments start at slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Play_xlua_st_(RealStatePtr L)
        {
            try {
			
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // lua_gettop gives the number of arguments on the stack. The count is the first
                // discriminator between the two overloads, and Assignable checks confirm each slot
                // before anything is converted.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // One argument that the translator reports as a TakePlay selects Play(TakePlay).
                // For example, TakePlay.Play(take) has a top of 1 and enters here.
                if(gen_param_count == 1&& translator.Assignable<Framework.Take.TakePlay>(L, 1))
                {
                    Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.GetObject(L, 1, typeof(Framework.Take.TakePlay));
                    
					
						var gen_ret = Framework.Take.TakePlay.Play( gen_to_be_invoked );
                        translator.Push(L, gen_ret);
                    
					
					
                    return 1;
                }
                // Five arguments select the overload taking the data, the main actor, the hostile
                // and friendly actor arrays and a WeakReference, in that slot order. If any one
                // slot fails its Assignable check, this branch is skipped and the call falls
                // through to the error below.
                if(gen_param_count == 5&& translator.Assignable<Framework.Take.TakeData>(L, 1)&& translator.Assignable<Framework.Take.Actor>(L, 2)&& translator.Assignable<Framework.Take.Actor[]>(L, 3)&& translator.Assignable<Framework.Take.Actor[]>(L, 4)&& translator.Assignable<WeakReference>(L, 5))
                {
                    Framework.Take.TakeData _data = (Framework.Take.TakeData)translator.GetObject(L, 1, typeof(Framework.Take.TakeData));
                    Framework.Take.Actor _main_actor = (Framework.Take.Actor)translator.GetObject(L, 2, typeof(Framework.Take.Actor));
                    Framework.Take.Actor[] _hostile_targets = (Framework.Take.Actor[])translator.GetObject(L, 3, typeof(Framework.Take.Actor[]));
                    Framework.Take.Actor[] _friendly_targets = (Framework.Take.Actor[])translator.GetObject(L, 4, typeof(Framework.Take.Actor[]));
                    WeakReference _receiver = (WeakReference)translator.GetObject(L, 5, typeof(WeakReference));
                    
						// Whatever this overload returns is pushed with Push, and returning 1
						// hands that single value to Lua.
						var gen_ret = Framework.Take.TakePlay.Play( _data, _main_actor, _hostile_targets, _friendly_targets, _receiver );
                        translator.Push(L, gen_ret);
                    
					
					
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither the count nor the slot types fit. TakePlay.Play(data, actor)
            // with two arguments, or five arguments with a number in slot 5, both end here with a
            // message naming the member.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.TakePlay.Play!");
        }
        /// <summary>
        /// Unlike the overloaded wrappers, this one has no count or type check. A bad side or index
        /// shows up only if its conversion or GetTargetActor itself throws.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTargetActor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The side is read with the translator's typed Get overload for BattleTargetSide,
                // writing into the local through the out parameter.
                Framework.Battle.BattleTargetSide _side;translator.Get(L, 2, out _side);
                    // The index is read as a Lua integer and passed through unchanged. Any range
                    // rule for it is applied inside GetTargetActor.
                    int _idx = LuaAPI.xlua_tointeger(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.GetTargetActor( _side, _idx );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Builds the actor list for a side, with a flag for leaving out the main actor, and pushes
        /// the returned value as the single result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetActorList(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                Framework.Battle.BattleTargetSide _side;translator.Get(L, 2, out _side);
                    // lua_toboolean follows Lua truthiness: only nil and false give false.
                    // Omitting the third argument therefore passes false, while 0 or an empty
                    // string pass true.
                    bool isExceptMainActor = LuaAPI.lua_toboolean(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.GetActorList( _side, isExceptMainActor );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Looks up another take by name through the instance and pushes whatever FindTakePlay
        /// returns as one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FindTakePlay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                    // The name comes through lua_tostring, which also accepts a Lua number and
                    // yields its text form, so FindTakePlay(5) searches for "5".
                    string plotName = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.FindTakePlay( plotName );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Instance Play with no arguments. It is separate from the static dispatcher above, which
        /// Lua can reach only through the class table.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Play(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Play(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Resume, Pause, Interrupt and Stop are thin pass-throughs with the same shape as SetEnd.
        /// Any ordering rule between them is enforced by TakePlay, because this wrapper checks
        /// nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Resume(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Resume(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Pause(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Pause(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Interrupt(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Interrupt(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Stop(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Stop(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Initialize is exposed like any other call, so Lua can invoke it at any time. The wrapper
        /// does not track whether it has already run on this instance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Initialize(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Initialize(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }

        
        /// <summary>
        /// Sample has an optional boolean. take:Sample() calls Sample(false) and take:Sample(true)
        /// calls Sample(true).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Sample(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The type test is strict. take:Sample(1) has two slots, but slot 2 holds a
                // number, so neither branch matches and the call ends in the invalid-arguments
                // error instead of being treated as truthy.
                if(gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)
                {
                    bool isSkipExecute = LuaAPI.lua_toboolean(L, 2);
                    gen_to_be_invoked.Sample( isSkipExecute );
                    
                    
                    return 0;
                }
                if(gen_param_count == 1)
                {
                    // With only the receiver on the stack, the wrapper supplies false itself.
                    gen_to_be_invoked.Sample( false );
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when there are more than two slots, or when slot 2 is present but not a
            // boolean.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.TakePlay.Sample!");
        }
        
        /// <summary>
        /// No argument checks here: the condition and the group array are converted directly, and a
        /// wrong slot surfaces as an exception turned into a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetGroup(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // GetDelegate turns the Lua function in slot 2 into a Func<TakePlayGroup, bool>,
                // so each time GetGroup invokes the condition, control goes back into Lua.
                Func<Framework.Take.TakePlayGroup, bool> conditionFun = translator.GetDelegate<System.Func<Framework.Take.TakePlayGroup, bool>>(L, 2);
                    Framework.Take.TakePlayGroup[] existGroups = (Framework.Take.TakePlayGroup[])translator.GetObject(L, 3, typeof(Framework.Take.TakePlayGroup[]));
                    
                        var gen_ret = gen_to_be_invoked.GetGroup( conditionFun, existGroups );
                        // PushAny picks the conversion from the runtime type of the value instead
                        // of an overload chosen at compile time, so whatever GetGroup returns
                        // reaches Lua in its own form.
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Accepts a track condition, a sequence of groups and an optional excludeHidden boolean.
        /// It tries the longer form first.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTrack(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The four-argument form needs an actual boolean in slot 4. For example,
                // take:GetTrack(f, groups, true) has a top of 4 and takes this branch, while
                // take:GetTrack(f, groups) has a top of 3 and falls to the next test.
                if(gen_param_count == 4&& translator.Assignable<Func<Framework.Take.TakePlayTrack, bool>>(L, 2)&& translator.Assignable<IEnumerable<Framework.Take.TakePlayGroup>>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                {
                    Func<Framework.Take.TakePlayTrack, bool> conditionFun = translator.GetDelegate<System.Func<Framework.Take.TakePlayTrack, bool>>(L, 2);
                    // Slot 3 only has to be something the translator reports as assignable to
                    // IEnumerable<TakePlayGroup>, so an array of groups qualifies as well as other
                    // sequences.
                    IEnumerable<Framework.Take.TakePlayGroup> groups = (IEnumerable<Framework.Take.TakePlayGroup>)translator.GetObject(L, 3, typeof(IEnumerable<Framework.Take.TakePlayGroup>));
                    bool excludeHidden = LuaAPI.lua_toboolean(L, 4);
                    
                        var gen_ret = gen_to_be_invoked.GetTrack( conditionFun, groups, excludeHidden );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<Func<Framework.Take.TakePlayTrack, bool>>(L, 2)&& translator.Assignable<IEnumerable<Framework.Take.TakePlayGroup>>(L, 3))
                {
                    Func<Framework.Take.TakePlayTrack, bool> conditionFun = translator.GetDelegate<System.Func<Framework.Take.TakePlayTrack, bool>>(L, 2);
                    IEnumerable<Framework.Take.TakePlayGroup> groups = (IEnumerable<Framework.Take.TakePlayGroup>)translator.GetObject(L, 3, typeof(IEnumerable<Framework.Take.TakePlayGroup>));
                    
                        // Without the flag, the two-argument C# call is made, and excludeHidden is
                        // left to whatever that call uses.
                        var gen_ret = gen_to_be_invoked.GetTrack( conditionFun, groups );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any other count, or when the condition, the sequence or the flag fails
            // its type test. For example, take:GetTrack(f, groups, 1) ends here because slot 4 is
            // a number.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.TakePlay.GetTrack!");
        }

        
        /// <summary>
        /// Same dispatch as GetTrack one level down: a clip condition applied over a sequence of
        /// tracks, with the same optional boolean in slot 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetClip(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 4&& translator.Assignable<Func<Framework.Take.TakePlayClip, bool>>(L, 2)&& translator.Assignable<IEnumerable<Framework.Take.TakePlayTrack>>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                {
                    Func<Framework.Take.TakePlayClip, bool> conditionFun = translator.GetDelegate<System.Func<Framework.Take.TakePlayClip, bool>>(L, 2);
                    // The tracks only need to be assignable to IEnumerable<TakePlayTrack>, which
                    // mirrors the groups parameter of GetTrack.
                    IEnumerable<Framework.Take.TakePlayTrack> tracks = (IEnumerable<Framework.Take.TakePlayTrack>)translator.GetObject(L, 3, typeof(IEnumerable<Framework.Take.TakePlayTrack>));
                    bool excludeHidden = LuaAPI.lua_toboolean(L, 4);
                    
                        var gen_ret = gen_to_be_invoked.GetClip( conditionFun, tracks, excludeHidden );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<Func<Framework.Take.TakePlayClip, bool>>(L, 2)&& translator.Assignable<IEnumerable<Framework.Take.TakePlayTrack>>(L, 3))
                {
                    Func<Framework.Take.TakePlayClip, bool> conditionFun = translator.GetDelegate<System.Func<Framework.Take.TakePlayClip, bool>>(L, 2);
                    IEnumerable<Framework.Take.TakePlayTrack> tracks = (IEnumerable<Framework.Take.TakePlayTrack>)translator.GetObject(L, 3, typeof(IEnumerable<Framework.Take.TakePlayTrack>));
                    
                        // The three-argument form calls the two-parameter C# overload, so no flag
                        // value is chosen by the wrapper.
                        var gen_ret = gen_to_be_invoked.GetClip( conditionFun, tracks );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.TakePlay.GetClip!");
        }

        
        /// <summary>
        /// Advances the take by a time step taken from slot 2 and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Update(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                    // lua_tonumber yields 0 for a value that is neither a number nor a numeric
                    // string, so take:Update() advances by 0 instead of failing. The double is
                    // also narrowed to float here.
                    float deltaTime = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.Update( deltaTime );
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Tick uses the same optional-boolean dispatch as Sample, but with the opposite default:
        /// take:Tick() calls Tick(true), and take:Tick(false) calls Tick(false).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Tick(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // As in Sample, only a real boolean matches. take:Tick(0) falls through to the
                // invalid-arguments error.
                if(gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)
                {
                    bool manaulTick = LuaAPI.lua_toboolean(L, 2);
                    gen_to_be_invoked.Tick( manaulTick );
                    
                    
                    return 0;
                }
                if(gen_param_count == 1)
                {
                    // With only the receiver on the stack, the wrapper passes true.
                    gen_to_be_invoked.Tick( true );
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.TakePlay.Tick!");
        }

        
        /// <summary>
        /// Compares two numbers through the instance and returns the result to Lua as a native
        /// boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsLessEqual(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                    // Both operands are narrowed from Lua's double to float before the comparison.
                    // Values that differ only beyond float precision, such as 0.1 and
                    // 0.1000000001, arrive as the same float.
                    float val = (float)LuaAPI.lua_tonumber(L, 2);
                    float number = (float)LuaAPI.lua_tonumber(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.IsLessEqual( val, number );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Enter reads its time step the same way Update does, so a missing or non-numeric argument
        /// passes 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Enter(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                    float deltaTime = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.Enter( deltaTime );
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Exit, Reset and OnDestroy take only the receiver and push nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Exit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Exit(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Reset(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// OnDestroy is exposed as an ordinary method. The wrapper keeps no record of which
        /// instances it has been called on.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDestroy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.OnDestroy(  );
			} catch (System.Exception gen_e) {
				return LuaAPI.luaL_error (L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Starts a stun for the duration in slot 2, narrowed to float.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartStun(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                    // A missing duration becomes 0 through lua_tonumber rather than raising an
                    // error.
                    float stunTime = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.StartStun( stunTime );
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Getters receive the instance in slot 1 and return 1 for the single value they push.
        /// TakePriority goes out through xlua_pushinteger as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TakePriority(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.TakePriority);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TakeData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Push resolves to the overload for the member's static type. TakeData has no
                // setter entry, so Lua can read it but not replace it through this wrapper.
                translator.Push(L, gen_to_be_invoked.TakeData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EventReceiver(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // EventReceiver goes through PushAny, so its conversion depends on the runtime
                // type of the value it holds rather than on a fixed overload.
                translator.PushAny(L, gen_to_be_invoked.EventReceiver);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Length(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Length reaches Lua as a floating-point number through lua_pushnumber.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.Length);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsPaused(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // There is no IsPaused setter, so Lua cannot write this flag directly.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsPaused);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_State(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The State value goes through a translator method dedicated to this enum type
                // instead of the generic Push.
                translator.PushFrameworkTakeTakePlayEState(L, gen_to_be_invoked.State);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CameraRoot(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // CameraRoot is read-only from Lua; only the getter is registered.
                translator.Push(L, gen_to_be_invoked.CameraRoot);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlotActorGroups(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // PlotActorGroups is pushed as a single value with Push and has no setter.
                translator.Push(L, gen_to_be_invoked.PlotActorGroups);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsLogicEnd(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // IsLogicEnd reaches Lua as a native boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLogicEnd);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PreviousTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // PreviousTime and CurrentTime are pushed as Lua numbers. Both can also be written
                // through the setters further down.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.PreviousTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CurrentTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CameraPriority(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // CameraPriority is pushed as a Lua integer, and its setter reads it back with
                // xlua_tointeger.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CameraPriority);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Actor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Actor has no setter. The main actor given to the five-argument static Play is
                // passed in a separate argument.
                translator.Push(L, gen_to_be_invoked.Actor);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Next(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Next is readable and writable. Its setter converts slot 2 to a TakePlay, so it
                // refers to another take object.
                translator.Push(L, gen_to_be_invoked.Next);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ActorMoveInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActorMoveInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsEditor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // IsEditor is pushed as a boolean, and its setter applies Lua truthiness.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsEditor);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HostileTargets(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The actor array is pushed through Push as one value. Its setter converts slot 2
                // back to Actor[].
                translator.Push(L, gen_to_be_invoked.HostileTargets);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FriendlyTargets(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // FriendlyTargets mirrors HostileTargets in both its getter and its setter.
                translator.Push(L, gen_to_be_invoked.FriendlyTargets);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Black_Screen_Effect_Root(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Black_Screen_Effect_Root and Effect_Root are pushed as whatever the members
                // hold. Their setters convert to UnityEngine.Transform.
                translator.Push(L, gen_to_be_invoked.Black_Screen_Effect_Root);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Effect_Root(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Effect_Root);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get__receiver_reference(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The getter pushes the WeakReference object itself. The target it refers to is
                // not read here.
                translator.Push(L, gen_to_be_invoked._receiver_reference);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get__groups(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // _groups has no setter, so from Lua it is read-only.
                translator.Push(L, gen_to_be_invoked._groups);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CameraOriginalInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // CameraOriginalInfo is pushed with Push. Its setter below reads the value back
                // through the typed Get overload.
                translator.Push(L, gen_to_be_invoked.CameraOriginalInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TakeCamera(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // TakeCamera holds a UnityEngine.Camera, matching the type its setter converts to.
                translator.Push(L, gen_to_be_invoked.TakeCamera);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MainActorInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // MainActorInfo uses PushAny because the setter treats it as the
                // IPlotMainActorInfo interface, so the implementing object reaches Lua with its
                // concrete type.
                translator.PushAny(L, gen_to_be_invoked.MainActorInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SceneController(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // SceneController's setter converts slot 2 to TakePlaySceneController.
                translator.Push(L, gen_to_be_invoked.SceneController);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        
        /// <summary>
        /// Setters return 0 because they push nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PreviousTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The value is narrowed to float. Writing 0.1 from Lua stores
                // 0.100000001490116..., and that is what the getter then returns.
                gen_to_be_invoked.PreviousTime = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // lua_tonumber gives 0 for a non-numeric value, so take.CurrentTime = nil sets the
                // field to 0 instead of raising an error.
                gen_to_be_invoked.CurrentTime = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CameraPriority(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // xlua_tointeger reads slot 2 as an integer before the assignment.
                gen_to_be_invoked.CameraPriority = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Next(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // GetObject is asked for a TakePlay. If slot 2 holds another kind of object, the
                // cast throws inside the try and becomes a Lua error.
                gen_to_be_invoked.Next = (Framework.Take.TakePlay)translator.GetObject(L, 2, typeof(Framework.Take.TakePlay));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ActorMoveInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The move info comes from slot 2 through GetObject and a cast to ActorMoveInfo.
                gen_to_be_invoked.ActorMoveInfo = (Framework.Take.ActorMoveInfo)translator.GetObject(L, 2, typeof(Framework.Take.ActorMoveInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsEditor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Lua truthiness again: take.IsEditor = 0 stores true, because only nil and false
                // count as false.
                gen_to_be_invoked.IsEditor = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HostileTargets(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Whatever GetObject returns for slot 2 must cast to Actor[]. Any other object
                // throws inside the try and is reported as a Lua error.
                gen_to_be_invoked.HostileTargets = (Framework.Take.Actor[])translator.GetObject(L, 2, typeof(Framework.Take.Actor[]));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FriendlyTargets(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Set independently of HostileTargets. Assigning one array leaves the other
                // unchanged.
                gen_to_be_invoked.FriendlyTargets = (Framework.Take.Actor[])translator.GetObject(L, 2, typeof(Framework.Take.Actor[]));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Black_Screen_Effect_Root(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Both effect roots are converted to UnityEngine.Transform through GetObject and a
                // cast.
                gen_to_be_invoked.Black_Screen_Effect_Root = (Transform)translator.GetObject(L, 2, typeof(Transform));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Effect_Root(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Effect_Root = (Transform)translator.GetObject(L, 2, typeof(Transform));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set__receiver_reference(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Slot 2 must hold a C# WeakReference, the same type the five-argument static Play
                // takes for its receiver argument.
                gen_to_be_invoked._receiver_reference = (WeakReference)translator.GetObject(L, 2, typeof(WeakReference));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CameraOriginalInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Unlike the other setters here, which use GetObject and a cast, this one fills a
                // local through the typed Get overload and then assigns it.
                Framework.Take.CameraInfo gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CameraOriginalInfo = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TakeCamera(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // Slot 2 must convert to UnityEngine.Camera. Any other object makes the cast
                // throw.
                gen_to_be_invoked.TakeCamera = (Camera)translator.GetObject(L, 2, typeof(Camera));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MainActorInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The value is cast to the IPlotMainActorInfo interface, so any object
                // implementing it is accepted.
                gen_to_be_invoked.MainActorInfo = (Framework.Take.IPlotMainActorInfo)translator.GetObject(L, 2, typeof(Framework.Take.IPlotMainActorInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SceneController(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.TakePlay gen_to_be_invoked = (Framework.Take.TakePlay)translator.FastGetCSObj(L, 1);
                // The scene controller comes from slot 2 through GetObject and a cast to
                // TakePlaySceneController. A failed cast is reported to Lua through the catch
                // below.
                gen_to_be_invoked.SceneController = (Framework.Take.TakePlaySceneController)translator.GetObject(L, 2, typeof(Framework.Take.TakePlaySceneController));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
	}
}
