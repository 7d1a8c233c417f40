/*
 * Holds the serializable battle setup for a test battle mode and a MonoBehaviour that passes it to
 * Lua. The data classes only carry values: TestWoodData holds player parts, monster waves,
 * mercenaries, skills and FightObjAttr stats. FightObjAttr also works out combined stats from its
 * base fields. On Start, TestWood keeps itself alive across scene loads, sets IsTestWood, waits
 * for ScriptSystem.Boot and initializes the scene object cache. It then takes the data from the
 * static GetWoodDataFunc and passes it to the Lua table's RecvDataFromCS. GetFreePos turns the
 * occupied slot numbers into the position value of the first free slot.
 */
using System.Collections;
using System.Collections.Generic;
using Cs2Lua;
using Framework;
using UnityEngine; 

namespace Dalvivik.TestWood
{
    /// <summary>
    /// 这些数据都是物牙和luable属性
    /// </summary>
    //see  Services.Entities.Components.TestWood.SkillComponentData
    [System.Serializable] 
    [IgnoreAttribute]
    public class TestWoodSkilAtrrib
    {
        /// <summary>
        /// 讀取技能的技能
        /// </summary>
        public List<SkillPos> lst_used_skill;
        /// <summary>
        /// id技能表格ID
        /// </summary>
        public int id_skill;
        /// <summary>
        /// 位置
        /// </summary>
        public SkillPos pos;
        /// <summary>
        /// 等級
        /// </summary>
        public int lev;
    }

    /// <summary>
    /// 數據格式必須與GameData/WarUtil/RoleDivineModel和Attribute 內的div_list相同
    /// </summary>
    /// see Services.Entities.Components.TestWood.EvolutionComponentData
    [System.Serializable] 
    [IgnoreAttribute]
    public class TestWoodDivine
    {
        public int Id;
        public int Level;
    }
     
    [System.Serializable]
    [IgnoreAttribute]
    public struct FightObjAttr
    {
        /// <summary>
        /// These are the base stats. The *Total properties below are computed from them on each
        /// read and have no fields behind them, so only these fields are serialized.
        /// </summary>
        public int Power; //力量
        public int Agility;//敏捷
        public int Itellegent;//智力
        public int Body;//體質
        public int Commander;//統御
        public int Hp;//血
        public int PhyAttack;//物攻
        public int MagAttack;//魔攻
        public int PhyDef;//物防
        public int MagDef;//魔防
        public int Crit;//必殺
        public int Block;//格檔
        public int Cross;//穿越
        public int Tenacity; //韌性
        public int FireDef;//火防
        public int WaterDef;//水防
        public int WindDef;//風防
        public int DarkDef;//暗防
        public int LightDef;//光防

        //來自Services/GameData/Battle/Model/PlayerFightingModel HpTotal
        public int HpTotal
        {
            get 
            {
                // Each point of Body adds 20 HP on top of the flat Hp; for example, Hp 100 with
                // Body 5 gives 200.
                return Hp + Body*20;
            }
        }
        //物攻 力量乘4
        public int PhyAttackTotal
        {
            get
            {
                return PhyAttack + Power*4;
            }
        }
        //魔攻 智力乘4
        public int MagAttackTotal
        {
            get
            {
                return MagAttack + Itellegent*4;
            }
        }
        //物防 敏捷乘4加力量
        public int PhyDefTotal
        {
            get
            {
                // Example: PhyDef 10, Agility 3 and Power 2 give 10 + 12 + 2 = 24. MagDefTotal
                // below works the same way, with Itellegent in place of Power.
                return PhyDef + Agility*4 + Power;
            }
        }
        //魔防 敏捷乘4加智力
        public int MagDefTotal
        {
            get
            {
                return MagDef + Agility*4 + Itellegent;
            }
        }
    }
     
    [System.Serializable] 
    [IgnoreAttribute]
    public class TestWoodPlayerAttrib
    {
        public int profession; //1 老王 2 竹 3 紅 4 海 
        public int Gender; //1 男 2 女
        /// <summary>
        /// Every new instance starts with one skill entry (id 10000, level 1, pos SkillPos.NULL)
        /// instead of an empty list.
        /// </summary>
        public List<TestWoodSkilAtrrib> lst_skll = new List<TestWoodSkilAtrrib>{
            new TestWoodSkilAtrrib{pos = SkillPos.NULL, id_skill = 10000, lev = 1}
            }; //技能
        public FightObjAttr fight_attr;
        public int pos; //位置
        public List<TestWoodDivine> lst_evolution = new List<TestWoodDivine>(); //覺醒數據
        public List<int> lst_hero_sprite = new List<int>(); //英靈ID
    }

    [System.Serializable] 
    [IgnoreAttribute]
    public class TestWoodData
    {
        public TestWoodWaveType wave_type;
        public TestWoodBattleMode mode;
        public bool is_free_skill_use; // 是否释放大招不扣魔
        public bool trigger_hero_spirit; // 一次触发英灵
        public TestWoodPlayerPart self;
        public TestWoodPlayerPart pvp_data;
        public List<TestWoodMonsterWave> monter_waves;//怪物波次
        public List<int> battle_ids;//怪物组
        public byte[] play_back_data = null;//播放数据
        public string play_back_path; //录像
        public string scene_name; //天空球
        public int id_Demolisher_self; // 破坏3a机器人id(有效id基底为10000)
        public int id_Demolisher_other; // 破坏3B机器人id
    }

    [System.Serializable]
    [IgnoreAttribute]
    public class TestWoodPlayerPart
    {
        public TestWoodPlayerAttrib player; //玩家属性数据
        public List<TestWoodMercencyAttrib> lst_mercency; //佣兵属性数据
        public int OtherMutiPlayerCount; //paimmo_pvp专用 其余玩家虚拟人数量
        public List<TestWoodPlayerAttrib> lst_partner;//玩家伙伴(赏金猎人专用)
        public bool IsForceIn;
        public int AttackMachineId; //3A机器人id
    }


    [System.Serializable] 
    [IgnoreAttribute]
    public class TestWoodMonsterWave
    {
        public List<TestWoodMonsterAttrib> lst_monster;
    }

    [System.Serializable]
    [IgnoreAttribute]
    public class TestWoodMercencyAttrib
    {
        public List<int> lst_used_pos;
        public int id_mer; //傭兵id
        public int lev; //等级
        public int pos;//位置
    }

    [System.Serializable]
    [IgnoreAttribute]
    public class TestWoodMonsterAttrib
    {
        public FightObjAttr fight_attr;
        public int id_monster; //怪物id
        public int pos;//位置
    }
    [IgnoreAttribute]
    public class TestWood : MonoBehaviour
    {
        /// <summary>
        /// 戰鬥中是否為Testwood模式
        /// </summary>
        public static bool IsTestWood = false;
        public static bool FreeSkillUse = true;
        /// <summary>
        /// Position values for slots 1 to 8. GetFreePos indexes this array with slot - 1, so slot 3
        /// maps to 30.
        /// </summary>
        private static int[] arr_pos = new int[] { 10, 20, 30, 40, 50, 60, 70, 80 };

        /// <summary>
        /// Supplies the battle data. Other code must assign it before Start's boot finishes,
        /// because Start checks it only once and SendDataToLua calls it without a null check.
        /// </summary>
        public static System.Func<TestWoodData> GetWoodDataFunc = null;

        IEnumerator Start()
        {
            // IsTestWood is set before the boot yield, so it is already true while
            // ScriptSystem.Boot runs.
            DontDestroyOnLoad(this.gameObject);
            IsTestWood = true;
            yield return ScriptSystem.Boot();
            SceneObjectCache.InitObjectCache();
            if (GetWoodDataFunc == null)
            {
                // Without a data supplier nothing is sent to Lua; the coroutine ends and
                // IsTestWood stays true.
                Develop.LogError("GetWoodDataFunc == null");
                yield break;
            }

            SendDataToLua();
        }

        public static void SendDataToLua()
        {
            var data = GetWoodDataFunc();
            // The Lua table is looked up by path on each call. Its RecvDataFromCS is then invoked
            // with the data as the only argument.
            var lua_tab = XLua.LuaEngine.GetLuaTable("Game.Modules.Battle.TestWoodLua");
            XLua.LuaEngine.InvokeByName(lua_tab, "RecvDataFromCS", false, new object[] { data }, null);
        }

        /// <summary>
        /// 根據已有位置，獲取新的最小的位置
        /// </summary>
        /// <param name="lst_pos">指定位置</param>
        /// <returns></returns>
        public static int GetFreePos(List<int> lst_pos)
        {
            int retPos = -1;
            // Scans slots 1 through 8 in order and returns the value for the lowest slot not in
            // lst_pos; for example, lst_pos {1, 2, 5} gives slot 3, so 30. lst_pos holds slot
            // numbers, not returned position values, so passing 10 or 20 marks no slot as used. If
            // all eight slots are taken, the result is -1.
            for (int i = 1; i <= 8; i++)
            {
                if (!lst_pos.Contains(i))
                {
                    retPos = arr_pos[i-1];
                    break;
                }
            }
            return retPos;
        }
    }

}
