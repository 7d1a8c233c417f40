// Stand-in for Wwise's serialized references (AK.Wwise): an event or a state named in the inspector; a state sets itself on the sound engine stand-in.
using System;

namespace AK.Wwise
{
    [Serializable]
    public class Event
    {
    }

    [Serializable]
    public class State
    {
        public string GroupName;
        public string Name;

        public uint GroupId
        {
            get { return string.IsNullOrEmpty(GroupName) ? 0 : AkUtilities.ShortIDGenerator.Compute(GroupName); }
        }

        public uint Id
        {
            get { return string.IsNullOrEmpty(Name) ? 0 : AkUtilities.ShortIDGenerator.Compute(Name); }
        }

        public void SetValue()
        {
            AkSoundEngine.SetState(GroupId, Id);
        }
    }
}
