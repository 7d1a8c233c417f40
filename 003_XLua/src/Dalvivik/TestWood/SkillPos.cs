/*
 * Declares an enum whose single member, NULL, has the value 0.
 */
namespace Dalvivik.TestWood
{
    public enum SkillPos
    {
        NULL,
    }
}
