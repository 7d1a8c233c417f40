// Stand-in for the Wwise sound engine API (Audiokinetic Wwise): keeps the base paths, banks, events, RTPCs and states it is told; plays nothing.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Calls are recorded in public static collections instead of reaching an audio engine. Wwise plays
/// a posted event and returns 0 when it cannot, while Post here always appends an AkPostedEvent and
/// returns the next id from a counter that starts at 1. LoadBank succeeds only when a .bnk file of
/// that name exists under BasePath or an added path, searched in that order. Repeated loads of a
/// name return success without checking again.
/// </summary>
public enum AKRESULT
{
    AK_Success = 1,
    AK_Fail = 2
}

public class AkPostedEvent
{
    public uint playingId;
    public uint eventId;
    public string eventName;
    public GameObject gameObject;
}

public static class AkSoundEngine
{
    static uint _nextPlayingId;

    public static string BasePath { get; private set; }

    public static readonly List<string> AdditionalBasePaths = new List<string>();
    public static readonly Dictionary<string, uint> LoadedBanks = new Dictionary<string, uint>();
    public static readonly List<AkPostedEvent> PostedEvents = new List<AkPostedEvent>();
    public static readonly Dictionary<string, float> RTPCValues = new Dictionary<string, float>();
    public static readonly Dictionary<uint, uint> States = new Dictionary<uint, uint>();

    public static AKRESULT SetBasePath(string in_pszBasePath)
    {
        BasePath = in_pszBasePath;
        return AKRESULT.AK_Success;
    }

    public static AKRESULT AddBasePath(string in_pszBasePath)
    {
        AdditionalBasePaths.Add(in_pszBasePath);
        return AKRESULT.AK_Success;
    }

    public static AKRESULT LoadBank(string in_pszString, int in_memPoolId, out uint out_bankID)
    {
        out_bankID = AkUtilities.ShortIDGenerator.Compute(in_pszString);
        if (LoadedBanks.ContainsKey(in_pszString))
        {
            return AKRESULT.AK_Success;
        }
        if (FindBank(in_pszString) == null)
        {
            Debug.LogWarning("[Wwise] bank not found: " + in_pszString);
            return AKRESULT.AK_Fail;
        }
        LoadedBanks.Add(in_pszString, out_bankID);
        return AKRESULT.AK_Success;
    }

    public static uint PostEvent(string in_pszEventName, GameObject in_gameObjectID)
    {
        return Post(AkUtilities.ShortIDGenerator.Compute(in_pszEventName), in_pszEventName, in_gameObjectID);
    }

    public static uint PostEvent(uint in_eventID, GameObject in_gameObjectID)
    {
        return Post(in_eventID, null, in_gameObjectID);
    }

    public static AKRESULT SetRTPCValue(string in_pszRtpcName, float in_value)
    {
        RTPCValues[in_pszRtpcName] = in_value;
        return AKRESULT.AK_Success;
    }

    public static AKRESULT SetState(uint in_stateGroup, uint in_state)
    {
        States[in_stateGroup] = in_state;
        return AKRESULT.AK_Success;
    }

    static uint Post(uint eventId, string eventName, GameObject gameObject)
    {
        AkPostedEvent posted = new AkPostedEvent();
        posted.playingId = ++_nextPlayingId;
        posted.eventId = eventId;
        posted.eventName = eventName;
        posted.gameObject = gameObject;
        PostedEvents.Add(posted);
        return posted.playingId;
    }

    static string FindBank(string bankName)
    {
        string fileName = bankName.EndsWith(".bnk") ? bankName : bankName + ".bnk";
        List<string> paths = new List<string>(AdditionalBasePaths);
        if (BasePath != null)
        {
            paths.Insert(0, BasePath);
        }
        foreach (string basePath in paths)
        {
            string path = Path.Combine(basePath, fileName);
            if (File.Exists(path))
            {
                return path;
            }
        }
        return null;
    }
}

public static class AkBasePathGetter
{
    public static string GetPlatformName()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                return "Windows";
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.OSXEditor:
                return "Mac";
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            default:
                return "Linux";
        }
    }

    public static void FixSlashes(ref string path)
    {
        path = path.Trim().Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            path += Path.DirectorySeparatorChar;
        }
    }
}

public static class AkUtilities
{
    public static class ShortIDGenerator
    {
        public static uint Compute(string in_name)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(in_name.ToLowerInvariant());
            uint hash = 2166136261;
            foreach (byte b in bytes)
            {
                hash *= 16777619;
                hash ^= b;
            }
            return hash;
        }
    }
}
