/*
 * A single lazily created Timekeeper keeps a GlobalClock for each TakePlay in a dictionary.
 * AddTakeClock makes the clock, parents it to TakeRoot, computes its scale and stores it.
 * GetTakeClock and RemoveTakeClock index the dictionary directly, so they need a prior
 * AddTakeClock for that take, and adding the same take twice throws.
 */
using System.Collections.Generic;
using Chronos;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// One clock per playing take, all under TakeRoot, so scaling the root scales every take.
    /// </summary>
    public class Timekeeper
    {
        private static Timekeeper _instance;

        public static Timekeeper instance
        {
            get { return _instance ?? (_instance = new Timekeeper()); }
        }

        private readonly Dictionary<TakePlay, GlobalClock> _take_clocks = new Dictionary<TakePlay, GlobalClock>();

        public GlobalClock TakeRoot { get; private set; }

        private Timekeeper()
        {
            TakeRoot = ScriptableObject.CreateInstance<GlobalClock>();
        }

        public GlobalClock AddTakeClock(TakePlay take_play)
        {
            var clock = ScriptableObject.CreateInstance<GlobalClock>();
            clock.parent = TakeRoot;
            clock.ComputeTimeScale();
            _take_clocks.Add(take_play, clock);
            return clock;
        }

        /// <summary>
        /// Throws for a take that has no clock.
        /// </summary>
        public GlobalClock GetTakeClock(TakePlay take_play)
        {
            return _take_clocks[take_play];
        }

        public bool HasTakeClock(TakePlay take_play)
        {
            return _take_clocks.ContainsKey(take_play);
        }

        public void RemoveTakeClock(TakePlay take_play)
        {
            var clock = _take_clocks[take_play];
            _take_clocks.Remove(take_play);
            // Destroy finishes later in the frame, but the take is already out of the dictionary,
            // so HasTakeClock returns false at once.
            Object.Destroy(clock);
        }
    }
}
