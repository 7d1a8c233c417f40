using System.Linq;
using Dalvivik.BigWorld;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GameWorldTests
    {
        public GameWorldTests() { TestEnvironment.Start(); }

        static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

        static bool Shown(int block)
        {
            var go = GameObject.Find("/WorldMapRoot/Block_" + block);
            return go != null && go.activeSelf;
        }

        [Fact]
        public void BigWorld_StreamsBlocksAroundPlayer_FromPool()
        {
            // 4 x 3 blocks of 100 units, each with a terrain and six trees; the player in block 5.
            var terrain = new GameObject("GameTerrain");
            var tree = new GameObject("GameTree");
            var data = ScriptableObject.CreateInstance<WorldData>();
            data.ColumnNumber = 4;
            data.CreateBlocks(12);
            foreach (var block in data.Blocks)
            {
                block.TerrainAsset = terrain;
                block.SceneUnits = Enumerable.Range(0, 6).Select(i => new SceneUnitData { UnitAsset = tree, LocalPosition = new Vector3(i, 0, 0) }).ToArray();
            }
            var player = new GameObject("GamePlayer");
            player.transform.position = new Vector3(150, 0, 150);

            var world = GameLua.Run(@"local data, player = ...
                CS.Framework.SceneObjectCache.InitObjectCache()
                local world = CS.Dalvivik.BigWorld.WorldManager.CreateWorldManager(data)
                world:SetPlayer(player.transform)
                return world", data, player)[0];
            Assert.True(new[] { 0, 1, 2, 4, 5, 6, 8, 9, 10 }.All(Shown));   // the 3 x 3 pattern, centre included
            Assert.Equal(9 * 5, Count("GameTree(Clone)"));                   // five units a frame
            EngineLoop.Frame();
            Assert.Equal(9 * 6, Count("GameTree(Clone)"));
            var block5 = GameObject.Find("/WorldMapRoot/Block_5").transform;
            Assert.Equal(new Vector3(101, 0, 100), block5.GetChild(2).position);   // terrain first, then the units

            // To block 11: 6 and 10 stay, 7 and 11 come, the rest go back to the pool, which hands them out again.
            player.transform.position = new Vector3(350, 0, 250);
            GameLua.Run("(...):Update()", world);
            EngineLoop.Frame();
            Assert.True(new[] { 6, 7, 10, 11 }.All(Shown));
            Assert.DoesNotContain(new[] { 0, 1, 2, 4, 5, 8, 9 }, Shown);
            Assert.Equal(0, block5.childCount);
            Assert.Equal(9 * 6, Count("GameTree(Clone)"));

            GameLua.Run("(...):Release()", world);   // the root goes, the rented objects stay in the pool
            Assert.Null(GameObject.Find("/WorldMapRoot"));
            Assert.Equal(9 * 6, Count("GameTree(Clone)"));
            GameLua.Run("CS.Framework.SceneObjectCache.Release()");
            Assert.Equal(0, Count("GameTree(Clone)") + Count("GameTerrain(Clone)"));
            foreach (var go in new[] { player, terrain, tree }) Object.DestroyImmediate(go);

            // The flags are the ints of the pattern: 0 hides, 3 is the centre.
            var map = new StrategyMap(new[] { 0, 1, 0, 1, 3, 1, 0, 1, 2 }, 3, 3);
            Assert.Equal(4, map.CenterIndex);
            Assert.Equal(StrategyBlockFlag.Hide, map.GatBlockFlag(0));

            // A Windows file path gives the same asset path as a forward-slash one.
            Assert.Equal("Assets/Asset/Map/a.prefab", BigWorldHelper.FilePathToAssetPath(@"D:\Client\Assets\Asset\Map\a.prefab"));
        }

        [Fact]
        public void BigWorld_PlayerPastTheRightEdge_KeepsItsRowsEdgeBlocks()
        {
            // 4 x 3 blocks of 100 units; the player 50 units past the right edge of the middle row.
            var data = ScriptableObject.CreateInstance<WorldData>();
            data.ColumnNumber = 4;
            data.CreateBlocks(12);
            var player = new GameObject("GamePlayer");
            player.transform.position = new Vector3(450, 0, 150);
            SceneObjectCache.InitObjectCache();
            var world = WorldManager.CreateWorldManager(data);
            world.SetPlayer(player.transform);
            Assert.True(new[] { 2, 3, 6, 7, 10, 11 }.All(Shown));   // around block 7, the row's last
            Assert.DoesNotContain(new[] { 4, 5, 8, 9 }, Shown);     // not the next row's first blocks
            world.Release();
            SceneObjectCache.Release();
            Object.DestroyImmediate(player);
        }

        [Fact]
        public void Pool_RentsBackReturnedObjects_DestroysStrangers()
        {
            var r = GameLua.Run(@"local Cache = CS.Framework.SceneObjectCache
                local prefab = CS.UnityEngine.GameObject('GameBarrel')
                Cache.InitObjectCache()
                Cache.Cache(prefab, 2)
                local a, b = Cache.Rent(prefab), Cache.Rent(prefab)
                a.name = 'GameRenamed'                  -- the pool knows its objects, not their names
                Cache.Return(a)
                local c = Cache.Rent(prefab)
                local stray = CS.UnityEngine.GameObject('GameStray')
                Cache.Return(stray)                     -- from no pool: destroyed
                Cache.DestroyObject(b)
                return prefab, a, b, c, stray");
            Assert.Same(r[1], r[3]);
            Assert.False((GameObject)r[2]);
            Assert.False((GameObject)r[4]);
            GameLua.Run("CS.Framework.SceneObjectCache.Release()");
            Object.DestroyImmediate((GameObject)r[0]);
        }
    }

    static class GameLua
    {
        // Runs a Lua function body with the given arguments (the VM starts on first use).
        public static object[] Run(string body, params object[] args)
        {
            Assert.NotNull(ScriptSystem.Instance);
            return ((XLua.LuaFunction)XLua.LuaEngine.DoString("return function(...) " + body + " end")[0]).Call(args);
        }
    }
}
