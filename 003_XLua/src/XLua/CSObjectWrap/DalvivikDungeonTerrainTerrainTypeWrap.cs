#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class DalvivikDungeonTerrainTerrainTypeWrap 
    {
		
		
		static LuaCSFunction sl = null;
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Dalvivik.DungeonTerrain.TerrainType);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, null, 10, 0, 0);
			Utils.RegisterObject(L, translator, -4, "TerrainType0", Dalvivik.DungeonTerrain.TerrainType.TerrainType0);
			Utils.RegisterObject(L, translator, -4, "TerrainType1", Dalvivik.DungeonTerrain.TerrainType.TerrainType1);
			Utils.RegisterObject(L, translator, -4, "TerrainType2", Dalvivik.DungeonTerrain.TerrainType.TerrainType2);
			Utils.RegisterObject(L, translator, -4, "TerrainType3", Dalvivik.DungeonTerrain.TerrainType.TerrainType3);
			Utils.RegisterObject(L, translator, -4, "TerrainType4", Dalvivik.DungeonTerrain.TerrainType.TerrainType4);
			Utils.RegisterObject(L, translator, -4, "TerrainType5", Dalvivik.DungeonTerrain.TerrainType.TerrainType5);
			Utils.RegisterObject(L, translator, -4, "TerrainType6", Dalvivik.DungeonTerrain.TerrainType.TerrainType6);
			Utils.RegisterObject(L, translator, -4, "TerrainType7", Dalvivik.DungeonTerrain.TerrainType.TerrainType7);
			Utils.RegisterObject(L, translator, -4, "TerrainType8", Dalvivik.DungeonTerrain.TerrainType.TerrainType8);
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
		    Utils.EndClassRegister(type, L, translator);
        }
		
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			
			if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				translator.PushDalvivikDungeonTerrainTerrainType(L, (Dalvivik.DungeonTerrain.TerrainType)(int)LuaAPI.xlua_tointeger(L, 1));
            }
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType0"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType0);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType1"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType1);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType2"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType2);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType3"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType3);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType4"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType4);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType5"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType5);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType6"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType6);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType7"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType7);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TerrainType8"))
				{
					translator.PushDalvivikDungeonTerrainTerrainType(L, Dalvivik.DungeonTerrain.TerrainType.TerrainType8);
				}
				
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for Dalvivik.DungeonTerrain.TerrainType!");
				}
			}
            else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for Dalvivik.DungeonTerrain.TerrainType! Expect number or string, got + " + lua_type);
			}
            
			return 1;
        }
    }
}
