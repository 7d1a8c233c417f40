/*
 * Declares an empty class, adding no members to those of object.
 */
namespace Framework
{
    public class BeGray
    {
    }
}
