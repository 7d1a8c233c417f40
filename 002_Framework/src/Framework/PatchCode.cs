/*
 * Patch response codes; Success is the only member, with value zero.
 */
namespace Framework
{
    public enum PatchCode
    {
		Success
    }
}
