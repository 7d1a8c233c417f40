// Stand-in for the Bugly crash-report SDK (Bugly): the agent type that the code names and the init component that the game adds; nothing is reported anywhere.
using UnityEngine;

public sealed class BuglyAgent
{
}

public class BuglyInit : MonoBehaviour
{
}
