/*
 * Exposes TMPro.TextAlignmentOptions to Lua. __Register gives instances no members. It then stores
 * every alignment value in the class table under its C# name and adds __CastFrom, with
 * BeginClassRegister and EndClassRegister bracketing those writes. __CastFrom converts its first
 * Lua argument to the enum. An integer is cast as is, a string is compared against each member
 * name in turn, and anything else raises a Lua error. The list of registered names and the list of
 * accepted strings are kept separately, so they must be edited together.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class TMProTextAlignmentOptionsWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Instances expose no methods, getters or setters, so all counts are zero and every
            // handler slot is null.
            Utils.BeginObjectRegister(typeof(TMPro.TextAlignmentOptions), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(TMPro.TextAlignmentOptions), L, translator, null, null, null, null, null);

            // The 37 counts the class fields registered below: 36 alignment values plus
            // __CastFrom. Adding or removing a value means changing this number, the list below
            // and the string chain in __CastFrom together.
            Utils.BeginClassRegister(typeof(TMPro.TextAlignmentOptions), L, null, 37, 0, 0);
			
			
            // The values come in six bands of six: Top, the unprefixed middle row, Bottom,
            // Baseline, Midline and Capline. Each band has Left, centre, Right, Justified, Flush
            // and GeoAligned variants, and every key is stored in the class table at stack slot
            // -4.
            Utils.RegisterObject(L, translator, -4, "TopLeft", TMPro.TextAlignmentOptions.TopLeft);
            Utils.RegisterObject(L, translator, -4, "Top", TMPro.TextAlignmentOptions.Top);
            Utils.RegisterObject(L, translator, -4, "TopRight", TMPro.TextAlignmentOptions.TopRight);
            Utils.RegisterObject(L, translator, -4, "TopJustified", TMPro.TextAlignmentOptions.TopJustified);
            Utils.RegisterObject(L, translator, -4, "TopFlush", TMPro.TextAlignmentOptions.TopFlush);
            Utils.RegisterObject(L, translator, -4, "TopGeoAligned", TMPro.TextAlignmentOptions.TopGeoAligned);
            // In the middle band the centre variant is Center, and its geo-aligned form is
            // CenterGeoAligned rather than a bare GeoAligned.
            Utils.RegisterObject(L, translator, -4, "Left", TMPro.TextAlignmentOptions.Left);
            Utils.RegisterObject(L, translator, -4, "Center", TMPro.TextAlignmentOptions.Center);
            Utils.RegisterObject(L, translator, -4, "Right", TMPro.TextAlignmentOptions.Right);
            Utils.RegisterObject(L, translator, -4, "Justified", TMPro.TextAlignmentOptions.Justified);
            Utils.RegisterObject(L, translator, -4, "Flush", TMPro.TextAlignmentOptions.Flush);
            Utils.RegisterObject(L, translator, -4, "CenterGeoAligned", TMPro.TextAlignmentOptions.CenterGeoAligned);
            Utils.RegisterObject(L, translator, -4, "BottomLeft", TMPro.TextAlignmentOptions.BottomLeft);
            Utils.RegisterObject(L, translator, -4, "Bottom", TMPro.TextAlignmentOptions.Bottom);
            Utils.RegisterObject(L, translator, -4, "BottomRight", TMPro.TextAlignmentOptions.BottomRight);
            Utils.RegisterObject(L, translator, -4, "BottomJustified", TMPro.TextAlignmentOptions.BottomJustified);
            Utils.RegisterObject(L, translator, -4, "BottomFlush", TMPro.TextAlignmentOptions.BottomFlush);
            Utils.RegisterObject(L, translator, -4, "BottomGeoAligned", TMPro.TextAlignmentOptions.BottomGeoAligned);
            // The Baseline, Midline and Capline bands follow the same six-variant pattern as Top
            // and Bottom, with the band name alone as the centre value.
            Utils.RegisterObject(L, translator, -4, "BaselineLeft", TMPro.TextAlignmentOptions.BaselineLeft);
            Utils.RegisterObject(L, translator, -4, "Baseline", TMPro.TextAlignmentOptions.Baseline);
            Utils.RegisterObject(L, translator, -4, "BaselineRight", TMPro.TextAlignmentOptions.BaselineRight);
            Utils.RegisterObject(L, translator, -4, "BaselineJustified", TMPro.TextAlignmentOptions.BaselineJustified);
            Utils.RegisterObject(L, translator, -4, "BaselineFlush", TMPro.TextAlignmentOptions.BaselineFlush);
            Utils.RegisterObject(L, translator, -4, "BaselineGeoAligned", TMPro.TextAlignmentOptions.BaselineGeoAligned);
            Utils.RegisterObject(L, translator, -4, "MidlineLeft", TMPro.TextAlignmentOptions.MidlineLeft);
            Utils.RegisterObject(L, translator, -4, "Midline", TMPro.TextAlignmentOptions.Midline);
            Utils.RegisterObject(L, translator, -4, "MidlineRight", TMPro.TextAlignmentOptions.MidlineRight);
            Utils.RegisterObject(L, translator, -4, "MidlineJustified", TMPro.TextAlignmentOptions.MidlineJustified);
            Utils.RegisterObject(L, translator, -4, "MidlineFlush", TMPro.TextAlignmentOptions.MidlineFlush);
            Utils.RegisterObject(L, translator, -4, "MidlineGeoAligned", TMPro.TextAlignmentOptions.MidlineGeoAligned);
            Utils.RegisterObject(L, translator, -4, "CaplineLeft", TMPro.TextAlignmentOptions.CaplineLeft);
            Utils.RegisterObject(L, translator, -4, "Capline", TMPro.TextAlignmentOptions.Capline);
            Utils.RegisterObject(L, translator, -4, "CaplineRight", TMPro.TextAlignmentOptions.CaplineRight);
            Utils.RegisterObject(L, translator, -4, "CaplineJustified", TMPro.TextAlignmentOptions.CaplineJustified);
            Utils.RegisterObject(L, translator, -4, "CaplineFlush", TMPro.TextAlignmentOptions.CaplineFlush);
            Utils.RegisterObject(L, translator, -4, "CaplineGeoAligned", TMPro.TextAlignmentOptions.CaplineGeoAligned);
			
			
            
			
			// __CastFrom is registered as the last class field, before EndClassRegister closes the
			// class table.
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(TMPro.TextAlignmentOptions), L, translator);
        }
        
        
        
        /// <summary>
        /// Called from Lua with one argument. It leaves one enum value on the stack or raises a Lua
        /// error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The Lua type of argument 1 picks the branch, so a numeric string such as "2" is
			// handled as a name and fails.
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// The integer is cast without checking it against the named members, so an
				// unlisted number still yields a TextAlignmentOptions.
				translator.PushTMProTextAlignmentOptions(L, (TMPro.TextAlignmentOptions)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if((lua_type == LuaTypes.LUA_TSTRING))
			{
				// Up to 36 tests run in order. Each is an exact comparison, so "Top" never
				// captures "TopLeft", and reordering the tests does not change which value is
				// chosen.
				if(LuaAPI.xlua_is_eq_str(L, 1, "TopLeft"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.TopLeft);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Top"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Top);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "TopRight"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.TopRight);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "TopJustified"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.TopJustified);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "TopFlush"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.TopFlush);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "TopGeoAligned"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.TopGeoAligned);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Left"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Left);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Center"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Center);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Right"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Right);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Justified"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Justified);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Flush"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Flush);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CenterGeoAligned"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.CenterGeoAligned);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BottomLeft"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BottomLeft);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Bottom"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Bottom);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BottomRight"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BottomRight);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BottomJustified"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BottomJustified);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BottomFlush"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BottomFlush);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BottomGeoAligned"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BottomGeoAligned);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BaselineLeft"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BaselineLeft);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Baseline"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Baseline);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BaselineRight"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BaselineRight);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BaselineJustified"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BaselineJustified);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BaselineFlush"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BaselineFlush);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "BaselineGeoAligned"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.BaselineGeoAligned);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "MidlineLeft"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.MidlineLeft);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Midline"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Midline);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "MidlineRight"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.MidlineRight);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "MidlineJustified"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.MidlineJustified);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "MidlineFlush"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.MidlineFlush);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "MidlineGeoAligned"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.MidlineGeoAligned);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CaplineLeft"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.CaplineLeft);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Capline"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.Capline);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CaplineRight"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.CaplineRight);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CaplineJustified"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.CaplineJustified);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CaplineFlush"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.CaplineFlush);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CaplineGeoAligned"))
				{
					translator.PushTMProTextAlignmentOptions(L, TMPro.TextAlignmentOptions.CaplineGeoAligned);
				}
                else
				{
					// A string matching none of the 36 names, such as one with a trailing space,
					// raises a Lua error rather than producing a default alignment.
					return LuaAPI.luaL_error(L, "invalid string for TMPro.TextAlignmentOptions!");
				}
			}
            
            else
				return LuaAPI.luaL_error(L, "invalid lua type for TMPro.TextAlignmentOptions! Expect number or string, got + " + lua_type);
            // Every successful branch pushes exactly one value, so 1 is returned.
            return 1;
        }
    }
}
