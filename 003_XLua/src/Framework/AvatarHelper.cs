/*
 * Declares an empty class with no members beyond those of object.
 */
namespace Framework
{
    public class AvatarHelper
    {
    }
}
