/*
 * Runs game tools against the Lua VM: the test-wood sandbox booting and handing its data to a Lua
 * receiver, the server clock correction, terrain lookup by position, and the out-of-city map
 * editor's import and export. Values that come back from Lua are Lua types, so integers arrive as
 * long, which is why the expected numbers carry an L suffix.
 */
using System;
using System.Linq;
using Dalvivik;
using Dalvivik.DungeonTerrain;
using Dalvivik.TestWood;
using Framework;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class GameToolsTests
    {
        public GameToolsTests() { TestEnvironment.Start(); }

        [Fact]
        public void TestWood_BootsScripts_HandsDataToLua()
        {
            // The receiver copies what it reads into the game_wood global, which the test polls to
            // know the boot has reached Lua.
            GameLua.Run(@"Game = Game or {} Game.Modules = Game.Modules or {} Game.Modules.Battle = Game.Modules.Battle or {}
                Game.Modules.Battle.TestWoodLua = { RecvDataFromCS = function(data)
                    local Wood = CS.Dalvivik.TestWood.TestWood
                    game_wood = { data.scene_name, data.self.player.fight_attr.HpTotal, Wood.GetFreePos({ 1, 2, 4 }), Wood.GetFreePos({ 1, 2, 3, 4, 5, 6, 7, 8 }) }
                end }");
            var data = new TestWoodData { scene_name = "sky_01", self = new TestWoodPlayerPart { player = new TestWoodPlayerAttrib() } };
            // The expected HpTotal of 200 comes from these fields and is not set directly.
            data.self.player.fight_attr = new FightObjAttr { Hp = 100, Body = 5 };
            TestWood.GetWoodDataFunc = () => data;   // what the sandbox's editor window hands in
            var wood = new GameObject("GameTestWood").AddComponent<TestWood>();
            try
            {
                var clock = System.Diagnostics.Stopwatch.StartNew();   // the boot reads the script package in real time
                while (clock.Elapsed.TotalSeconds < 10 && GameLua.Run("return game_wood")[0] == null) EngineLoop.Frame();
                Assert.True(TestWood.IsTestWood);
                // GetFreePos gives 30 when 1, 2 and 4 are taken, and -1 when all eight are taken.
                Assert.Equal(new object[] { "sky_01", 200L, 30L, -1L }, GameLua.Run("return table.unpack(game_wood)"));
            }
            finally
            {
                // Statics are reset so that later tests do not see a booted sandbox, and the
                // object cache the boot filled is released.
                TestWood.GetWoodDataFunc = null;
                TestWood.IsTestWood = false;
                Object.DestroyImmediate(wood.gameObject);
                SceneObjectCache.Release();
                GameLua.Run("Game.Modules.Battle.TestWoodLua = nil game_wood = nil");
            }
        }

        [Fact]
        public void ServerTimeUtil_FromLua_CorrectedDatePlusClientTime_InvalidDateFails()
        {
            // Server clock: the corrected server date plus the client time since the server stamp.
            var saved = ServerTimeUtil.DateInfo;
            var server = new DateTime(2024, 2, 29, 23, 59, 58);
            // The lower bound is taken before the Lua call and the upper bound after it, each
            // truncated to whole seconds, so the Lua result must lie between them.
            var before = server.AddSeconds((long)(Time.realtimeSinceStartup - ServerTime.ClientTimeStamp));
            var r = GameLua.Run(@"local Util = CS.Dalvivik.ServerTimeUtil
                Util.CorrectServerTime(2024, 2, 29, 23, 59, 58)
                local now = Util.CurrentDateTime
                Util.CorrectServerTime(2023, 2, 29, 0, 0, 0)
                return now, pcall(function() return Util.CurrentDateTime end)");
            Assert.InRange((DateTime)r[0], before, server.AddSeconds((long)(Time.realtimeSinceStartup - ServerTime.ClientTimeStamp)));
            // pcall reports false because reading CurrentDateTime after a correction to a day that
            // does not exist throws.
            Assert.Equal(false, r[1]);   // no 29 February in 2023
            // Puts back the server date that was in effect before the test.
            ServerTimeUtil.CorrectServerTime(saved.Year, saved.Month, saved.Day, saved.Hour, saved.Min, saved.Sec);
        }

        [Fact]
        public void TerrainRecordData_FromLua_FindsBlocksByHundreds()
        {
            var terrain = ScriptableObject.CreateInstance<TerrainRecordData>();
            terrain.LstBlock.Add(new GridBlock("1_1"));
            terrain.LstBlock.Add(new GridBlock("2_1"));
            terrain.LstBlock[1].LstGrid.Add(new GridData(new Vector2(150, 30), TerrainType.TerrainType3));
            // The grid lookup needs the exact position, so (150, 31) finds nothing next to the
            // stored (150, 30), and (0, 0) finds no block among the two added.
            var got = GameLua.Run(@"local terrain, V2 = ..., CS.UnityEngine.Vector2
                return terrain:GetBlockByIndex(V2(100, 1)).Key, terrain:GetGridByIndex(V2(150, 30)).TerrainType,
                    terrain:GetGridByIndex(V2(150, 31)), terrain:GetBlockByIndex(V2(0, 0))", terrain);
            Assert.Equal(new object[] { "1_1", TerrainType.TerrainType3, null, null }, got);   // 0 belongs to block "0_0"
        }

        [Fact]
        public void OutCityMapEditor_ImportsPointsInHundredths_AndExportsTheRows()
        {
            // Rows of points become cubes under one object per type, and back.
            var map = new GameObject("GameOutCity").AddComponent<OutCityMapEditorManager>();
            var data = new OutCityMapData();
            // Points are separated by | and their coordinates by ;, given in hundredths of a unit,
            // so 150;0;-20 becomes (1.5, 0, -0.2).
            data.AddRow(new OutCityMapInfo { TypeName = "Tree", PointInfo = "150;0;-20|200;300;400" });
            // A type with no points still gets a row back on export, with an empty point list.
            data.AddRow(new OutCityMapInfo { TypeName = "Rock", PointInfo = "" });
            map.ImportDataToScene(data);
            Assert.Equal(new Vector3(1.5f, 0, -0.2f), map.transform.Find("Tree").GetChild(0).position);
            Assert.Equal(new[] { "Tree:150;0;-20|200;300;400", "Rock:" },
                map.CreateSceneObjDirectory().GetRows().Cast<OutCityMapInfo>().Select(row => row.TypeName + ":" + row.PointInfo));
            Object.DestroyImmediate(map.gameObject);
        }
    }
}
