/*
 * Declares an empty movement manager type that has no members.
 */
using UnityEngine;

namespace Framework.Take
{
    public class ActorMoveManager
    {
    }
}
