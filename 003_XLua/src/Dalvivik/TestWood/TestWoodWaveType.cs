/*
 * Declares another enum with no named members, defaulting to 0.
 */
namespace Dalvivik.TestWood
{
    public enum TestWoodWaveType
    {
    }
}
