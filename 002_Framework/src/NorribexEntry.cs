/*
 * Static entry point that logs a message and starts Main, passing whether developer logging is on.
 */
using Norribex;
using UnityEngine;

public class NorribexEntry
{
    private const int _LOW_RESOLUTION_HEIGHT = 720;

    public static void Initialize()
    {
        Debug.Log("Entry -- Initialize");
        Main.Initialize(Develop.IsLogEnabled);
    }

    public static void Startup()
    {
    }
}
