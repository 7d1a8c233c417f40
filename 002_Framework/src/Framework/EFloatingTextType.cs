/*
 * Styles of floating text, starting with Normal at zero and including combined crit and block.
 */
namespace Framework
{
    public enum EFloatingTextType
    {
        Normal = 0,
        Block,
        Heal,
        Crit,
        Bleed,
        Poison,        
        CritAndBlock,
    }
}
