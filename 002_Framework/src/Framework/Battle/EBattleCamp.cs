/*
 * Lists the two battle camps, Bright and Dark, plus All.
 */
namespace Framework.Battle
{
    public enum EBattleCamp
    {
        Bright,
        Dark,
        All
    }
}
