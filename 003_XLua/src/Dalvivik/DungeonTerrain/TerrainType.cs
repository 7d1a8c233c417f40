/*
 * Nine terrain kinds, values 0 to 8, registered for Lua wrapping.
 */
namespace Dalvivik.DungeonTerrain
{
    public enum TerrainType
    {
        TerrainType0,
        TerrainType1,
        TerrainType2,
        TerrainType3,
        TerrainType4,
        TerrainType5,
        TerrainType6,
        TerrainType7,
        TerrainType8,
    }
}
