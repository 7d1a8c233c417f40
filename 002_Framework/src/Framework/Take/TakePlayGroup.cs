/*
 * Base for a group of tracks inside a take. The constructor stores the take and the group data,
 * then turns each non-null track data from the data's enumerator into a play track bound to this
 * group. Derived constructors run afterwards and can scan the finished track array. A group always
 * spans the whole take; its clocks advance through Update, and OnInterrupt and OnReset set them
 * back to zero.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    public abstract class TakePlayGroup : ITakeDirectable
    {
        [NotNull]
        protected readonly TakePlay take_play;

        [NotNull]
        protected TakePlayTrack[] _play_tracks;

        public TakeGroupData GroupData;

        protected TakePlayGroup(TakePlay take_play, TakeGroupData data)
        {
            this.take_play = take_play;
            GroupData = data;
            _CreatePlayTracks(GroupData.GetTrackData());
        }

        public TakePlayTrack[] TakePlayTracks
        {
            get { return _play_tracks; }
        }

        public float StartTime
        {
            get { return 0.0f; }
        }

        public float Length
        {
            get { return take_play.Length; }
        }

        public float EndTime
        {
            get { return take_play.Length; }
        }

        public bool IsEnter { get; set; }

        public bool IsExit { get; set; }

        public float PlayTime { get; private set; }

        public float UnscaledPlayTime { get; private set; }

        public abstract ITakeActor TakeActor { get; }

        public virtual void OnInitialize()
        {
            // Only the enter and exit flags are cleared here; the play times keep their values
            // until OnInterrupt or OnReset.
            IsEnter = false;
            IsExit = false;
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnTick()
        {
        }

        public void Update(float delta_time)
        {
            // Time is added before OnUpdate, so derived updates see the new total; two calls with
            // 0.02 give 0.04.
            UnscaledPlayTime += delta_time;
            PlayTime += delta_time;
            OnUpdate();
        }

        protected virtual void OnUpdate()
        {
        }

        public virtual void OnExit()
        {
        }

        public virtual void OnInterrupt()
        {
            PlayTime = 0;
            UnscaledPlayTime = 0;
        }

        public virtual void OnReset()
        {
            UnscaledPlayTime = 0;
            PlayTime = 0;
        }

        public virtual void OnDestroy()
        {
        }

        public virtual GameObject Actor
        {
            get { return take_play.Actor.gameObject; }
        }

        protected void _CreatePlayTracks(IEnumerator<TakeTrackData> enumerator)
        {
            var tracks = new List<TakePlayTrack>();
            while (enumerator.MoveNext())
            {
                var track_data = enumerator.Current;
                // Null entries from the enumerator are skipped, so the array can hold fewer tracks
                // than the data lists.
                if (track_data != null)
                {
                    tracks.Add(track_data.CreatePlay(take_play, this));

                }
            }

            _play_tracks = tracks.ToArray();
        }
    }
}
