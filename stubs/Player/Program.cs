// Stand-in for the Unity player: does Unity's part of the start and no more. It loads the three
// assemblies, calls their [RuntimeInitializeOnLoadMethod] methods around the first scene (one
// GameObject holding Framework.GameEnter), then runs frames until Application.Quit or the frame
// limit (--frames N), at about 30 frames a second.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    const float FrameTime = 1f / 30f;

    static int Main(string[] args)
    {
        var frame_limit = int.MaxValue;
        for (var i = 0; i + 1 < args.Length; ++i)
        {
            if (args[i] == "--frames") frame_limit = int.Parse(args[i + 1]);
        }

        var assemblies = new[] { Assembly.Load("Norribex"), Assembly.Load("Framework"), Assembly.Load("Assembly-CSharp") };

        EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.BeforeSceneLoad, assemblies);
        SceneManager.LoadScene("Launch");
        new GameObject("GameEnter").AddComponent(assemblies[1].GetType("Framework.GameEnter", true));
        EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.AfterSceneLoad, assemblies);

        var clock = Stopwatch.StartNew();
        for (var frame = 0; frame < frame_limit && !EngineLoop.QuitRequested; ++frame)
        {
            EngineLoop.Frame(FrameTime);
            var wait = (frame + 1) * FrameTime - clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
        }
        if (!EngineLoop.QuitRequested) Application.Quit();
        return 0;
    }
}
