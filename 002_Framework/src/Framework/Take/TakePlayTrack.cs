/*
 * Base class of the play tracks. Its constructor turns the track data's clip enumerator into play
 * clips and finds the earliest-starting and latest-ending clip. A track spans the whole take, from
 * zero to the take's length. Each Update adds the frame time to both play-time counters, then
 * calls OnUpdate and then OnLastUpdate. OnReset and OnInterrupt set both counters back to zero.
 * OnFirstClipIn and OnLastClipOut only raise public flags.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    public abstract class TakePlayTrack : ITakeDirectable
    {
        [NotNull]
        protected readonly TakePlay take_play;

        [NotNull]
        protected TakePlayClip[] _play_clips;

        public TakeTrackData TrackData;

        [NotNull]
        public readonly TakePlayGroup _parent;

        public bool FirstClipIn;

        public bool LastClipOut;

        protected TakePlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
        {
            this.take_play = take_play;
            _parent = group;
            TrackData = data;

            // This runs in the base constructor, before any subclass constructor body, so a
            // virtual _FindFirstInLastOutClip override runs before the subclass's own fields are
            // set. TrackData must not be null here.
            _CreatePlayClips(TrackData.GetClipDatas());
        }

        public TakePlayClip[] ActionClips
        {
            get { return _play_clips; }
            set { _play_clips = value; }
        }

        public virtual GameObject Actor
        {
            // PlotActorMovePlayTrack overrides this to return the group's Actor directly.
            get { return _parent.Actor.gameObject; }
        }

        public ITakeActor TakeActor
        {
            get { return _parent.TakeActor; }
        }

        /// <summary>
        /// Every track covers the whole take; with a take length of 3, StartTime is 0 and EndTime
        /// is 3.
        /// </summary>
        public float StartTime => 0f;
        public float Length => take_play.Length;
        public float EndTime => StartTime + Length;

        public bool IsEnter { get; set; }

        public bool IsExit { get; set; }

        public float PlayTime { get; private set; }

        public float UnscaledPlayTime { get; private set; }

        public virtual void OnInitialize()
        {
            // Only the enter and exit flags are cleared; the play times and the FirstClipIn and
            // LastClipOut flags keep their values.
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
            PlayTime += delta_time;
            // Both counters get the same delta, so in this class they always stay equal.
            UnscaledPlayTime += delta_time;

            // OnUpdate always runs before OnLastUpdate in the same frame.
            OnUpdate();
            OnLastUpdate();
        }

        public virtual void OnExit()
        {
        }

        public virtual void OnReset()
        {
            PlayTime = 0f;
            UnscaledPlayTime = 0f;
        }

        public virtual void OnInterrupt()
        {
            PlayTime = 0f;
            UnscaledPlayTime = 0f;
        }

        public virtual void OnDestroy()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnLastUpdate()
        {
        }

        protected void _CreatePlayClips(IEnumerator<BaseClipData> enumerator)
        {
            List<TakePlayClip> clips = new List<TakePlayClip>();
            while (enumerator.MoveNext())
            {
                BaseClipData clip_data = enumerator.Current;
                // Null clip data is skipped, so the array can be shorter than the data's clip
                // list. CreatePlay's result is added without a check, which is why the search
                // below skips null entries.
                if (clip_data != null)
                {
                    TakePlayClip play_clip = clip_data.CreatePlay(take_play, this);
                    clips.Add(play_clip);
                }
            }

            _play_clips = clips.ToArray();

            _FindFirstInLastOutClip();
        }

        protected virtual void _FindFirstInLastOutClip()
        {
            // The search starts from Length and 0, and the comparisons are strict, so ties keep
            // the earlier clip. With length 5 and clips 1–3 then 0.5–4, the second clip becomes
            // both first-in (0.5) and last-out (4).
            float first_time = Length;
            float last_time = 0;
            foreach (var clip in ActionClips)
            {
                if (clip == null)
                    continue;

                if (clip.StartTime < first_time)
                {
                    first_time = clip.StartTime;
                    FirstInClip = clip;
                }

                if (clip.EndTime > last_time)
                {
                    last_time = clip.EndTime;
                    LastOutClip = clip;
                }
            }
        }

        public TakePlayClip FirstInClip { get; protected set; }
        public TakePlayClip LastOutClip { get; protected set; }
        /// <summary>
        /// With no clip found, these fall back to Length and 0, the same values the search starts
        /// from.
        /// </summary>
        protected float _first_clip_in_time => FirstInClip == null ? Length : FirstInClip.StartTime;
        protected float _last_clip_out_time => LastOutClip == null ? 0f : LastOutClip.EndTime;

        /// <summary>
        /// 第一个Clip进入时触发.
        /// </summary>
        public virtual void OnFirstClipIn()
        {
            // Only set here; neither OnReset nor OnInitialize clears it.
            FirstClipIn = true;
        }

        /// <summary>
        /// 最后一个Clip离开时触发.
        /// </summary>
        public virtual void OnLastClipOut()
        {
            // Only set here; neither OnReset nor OnInitialize clears it.
            LastClipOut = true;
        }
    }
}
