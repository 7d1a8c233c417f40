/*
 * Lists three camera configuration kinds: Pvx, Boss and Siege.
 */
using UnityEngine;

namespace Framework
{
    public enum CameraCfgType
    {
        Pvx,
        Boss,
        Siege,
    }
}
