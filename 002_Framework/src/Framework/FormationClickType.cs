/*
 * Formation click targets, numbered from one to three rather than from zero.
 */
namespace Framework
{
    public enum FormationClickType
    {
        Role = 1,
        Floor = 2,
        Ground = 3
    }
}
