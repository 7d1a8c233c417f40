/*
 * Drives playback of one take: a tree of groups, tracks and clips built from TakeData, each with
 * start and end times and IsEnter/IsExit flags that decide which phase callbacks they get. The
 * constructor registers a take clock with Timekeeper keyed by this instance, and OnDestroy removes
 * it. Enter starts items whose start time falls within the next step, and Update advances
 * CurrentTime and updates active items. Tick advances the clock and ticks active items. Exit
 * finishes items whose end has passed and stops the take once CurrentTime reaches its length.
 * Sample rebuilds the state for an arbitrary CurrentTime by rolling back and replaying in fixed
 * steps.
 */
namespace Framework.Take {
    using System;
    using System.Collections.Generic;
    using Framework.Battle;
    using UnityEngine;
    using JetBrains.Annotations;
    using System.Linq;
    using Chronos;

    public class TakePlay {
        /// <summary>
        /// Stays -1 unless the constructor finds camera motion or camera shake tracks in the first
        /// director group.
        /// </summary>
        public int CameraPriority = -1;

        public readonly Actor Actor;

        [CanBeNull]
        public TakePlay Next;

        /// <summary>
        /// When true, Exit neither stops the take at its end nor clamps CurrentTime to the take
        /// length.
        /// </summary>
        public bool IsEditor;

        /// <summary>
        /// Built once by TakeData.GetGroups(this) and walked by every phase method; Initialize,
        /// OnDestroy and GetTrack skip null entries.
        /// </summary>
        [NotNull]
        public readonly TakePlayGroup[] _groups;

        public Actor[] HostileTargets;

        public Actor[] FriendlyTargets;

        public Transform Black_Screen_Effect_Root;

        public Transform Effect_Root;

        /// <summary>
        /// Held weakly so the take does not keep the receiver alive; EventReceiver yields null once
        /// the target is collected or is not an ITakeEventReceiver.
        /// </summary>
        public WeakReference _receiver_reference;

        /// <summary>
        /// The constructor snapshots the actor's position, rotation and local scale into this when
        /// an actor is given.
        /// </summary>
        public ActorMoveInfo ActorMoveInfo = new ActorMoveInfo();
        
        public CameraInfo CameraOriginalInfo;

        public Camera TakeCamera;

        public IPlotMainActorInfo MainActorInfo;

        public TakePlaySceneController SceneController;

        /// <summary>
        /// Filled lazily by Initialize with the groups that are PlotActorPlayGroup; stays null when
        /// there are none.
        /// </summary>
        private List<PlotActorPlayGroup> _plot_actor_groups;

        /// <summary>
        /// Makes Initialize run only once until OnDestroy clears it.
        /// </summary>
        private bool _pre_initialized;

        /// <summary>
        /// Length of the current stun in unscaled seconds; _stun_time_count accumulates toward it,
        /// and CurrentTime is frozen while _stun is set.
        /// </summary>
        private float _stun_time;
        
        private float _stun_time_count;

        private bool _stun;

        /// <summary>
        /// Construction leaves a take in Ready, Play and Resume set Playing, and Stop sets
        /// Finished; Update advances time only in Playing.
        /// </summary>
        public enum EState {
            None,

            Ready,

            Playing,

            Pause,

            Finished,
        }

        /// <summary>
        /// Private, so instances come only from the static Play overloads, which return the take in
        /// the Ready state.
        /// </summary>
        private TakePlay([NotNull] TakeData takeTakeData, Actor actor, Actor[] Friendly, Actor[] Hostile,
            WeakReference event_receiver) {
            // The clock is registered before anything else; Update, Tick, Enter and sampling look
            // it up by this instance for its time scale or to advance it.
            var takeClock = Timekeeper.instance.AddTakeClock(this);
            Actor = actor;
            TakeData = takeTakeData;
            _groups = TakeData.GetGroups(this);
            FriendlyTargets = Friendly;
            HostileTargets = Hostile;
            _receiver_reference = event_receiver;
            CurrentTime = 0;
            PreviousTime = 0;
            State = EState.Ready;
            IsLogicEnd = false;
            // Reuses a scene object with this exact name or creates an empty one, so every take
            // shares one root per name.
            var go = GameObject.Find("Black_Screen_Effect_Root");
            Black_Screen_Effect_Root = go != null ? go.transform : new GameObject("Black_Screen_Effect_Root").transform;
            go = GameObject.Find("Effect_Root");
            Effect_Root = go != null ? go.transform : new GameObject("Effect_Root").transform;
            CameraPriority = -1;
            // Only the first director group is consulted, and it needs at least one camera motion
            // or camera shake track for its priority to replace -1.
            if (TakeData.DirectorGroupDatas != null && TakeData.DirectorGroupDatas.Length > 0 &&
                TakeData.DirectorGroupDatas[0] != null) {
                if ((TakeData.DirectorGroupDatas[0].CameraMotionTrackDatas != null &&
                     TakeData.DirectorGroupDatas[0].CameraMotionTrackDatas.Length > 0) ||
                    (TakeData.DirectorGroupDatas[0].CameraShakeTrackDatas != null &&
                     TakeData.DirectorGroupDatas[0].CameraShakeTrackDatas.Length > 0)) {
                    CameraPriority = TakeData.DirectorGroupDatas[0].CameraPriority;
                }
            }
            if (actor != null) {
                ActorMoveInfo.MoveInfo.Position = actor.GameObject.transform.position;
                ActorMoveInfo.MoveInfo.Rotation = actor.GameObject.transform.rotation;
                ActorMoveInfo.MoveInfo.Scale = actor.GameObject.transform.localScale;
            }
            // The camera is captured once at construction; CameraRoot depends on it still
            // existing.
            TakeCamera = TakeCameraManager.MainCamera;
            
            MainActorInfo = new TakePlayPlotMainActorInfo(this);
            SceneController = new TakePlaySceneController(this);
        }

        public int TakePriority {
            get => TakeData.Priority;
        }

        [NotNull]
        public TakeData TakeData { get; private set; }

        public ITakeEventReceiver EventReceiver {
            get => _receiver_reference.Target as ITakeEventReceiver;
        }

        public float Length {
            get => TakeData.Length;
        }

        public bool IsPaused {
            get => State == EState.Pause;
        }

        public EState State { get; private set; }

        /// <summary>
        /// Returns the camera's parent transform; if the camera is missing or destroyed it logs an
        /// error and returns null.
        /// </summary>
        public Transform CameraRoot {
            get {
                if (TakeCamera != null) {
                    return TakeCamera.transform.parent;
                }

                Develop.LogError("invalid camera for take play");
                return null;
            }
        }

        public List<PlotActorPlayGroup> PlotActorGroups {
            get => _plot_actor_groups;
        }

        /// <summary>
        /// Set by SetEnd; Stop checks it so OnLogicEnd is raised only when it has not been set yet.
        /// </summary>
        public bool IsLogicEnd { get; private set; }

        public void SetEnd() {
            IsLogicEnd = true;
        }

        /// <summary>
        /// 逻辑播放器已经播放到的时间
        /// </summary>
        public float PreviousTime { get; set; }

        /// <summary>
        /// 逻辑播放器当前时间
        /// </summary>
        public float CurrentTime { get; set; }

        /// <summary>
        /// Returns null for null take data; otherwise a fresh take in the Ready state, which still
        /// needs the instance Play to start advancing.
        /// </summary>
        public static TakePlay Play(
            [NotNull] TakeData take_data, Actor actor, Actor[] friendly, Actor[] hostile,
            WeakReference event_receiver) {
            if (take_data == null) {
                return null;
            }
            return new TakePlay(take_data, actor, friendly, hostile, event_receiver);
        }

        /// <summary>
        /// Builds a new take from the same data, actor and targets; the receiver is re-wrapped from
        /// its current target, which may already be null.
        /// </summary>
        public static TakePlay Play(TakePlay take_play) {
            if (take_play == null) {
                return null;
            }
            return Play(take_play.TakeData, take_play.Actor, take_play.FriendlyTargets,
                take_play.HostileTargets, new WeakReference(take_play.EventReceiver));
        }

        /// <summary>
        /// Returns null when the index is at or past the end of the chosen array, or when the side
        /// is neither Friendly nor Hostile.
        /// </summary>
        public Actor GetTargetActor(BattleTargetSide target_side, int index) {
            switch (target_side) {
                case BattleTargetSide.Friendly:
                    return FriendlyTargets.Length > index ? FriendlyTargets[index] : null;
                case BattleTargetSide.Hostile:
                    return HostileTargets.Length > index ? HostileTargets[index] : null;
            }
            return null;
        }

        /// <summary>
        /// Friendly always starts with Actor, and self_only stops there; for friendly targets [A,
        /// B] and self_only false the result is [Actor, A, B]. All adds friendly then hostile
        /// targets without Actor.
        /// </summary>
        public List<Actor> GetActorList(BattleTargetSide side, bool self_only) {
            var ret = new List<Actor>();
            switch (side) {
                case BattleTargetSide.Hostile:
                    if (HostileTargets != null) {
                        ret.AddRange(HostileTargets);
                    }
                    break;
                case BattleTargetSide.Friendly:
                    ret.Add(Actor);
                    if (!self_only && FriendlyTargets != null) {
                        ret.AddRange(FriendlyTargets);
                    }
                    break;
                case BattleTargetSide.All:
                    ret.AddRange(FriendlyTargets);
                    ret.AddRange(HostileTargets);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Walks groups, then their tracks, then their clips in array order and returns the first
        /// clip whose ClipName matches, or null if none does.
        /// </summary>
        public TakePlayClip FindTakePlay(string name) {
            var ret = _groups.Where(group => group.TakePlayTracks != null).SelectMany(group => group.TakePlayTracks).Where(track => track.ActionClips != null).SelectMany(track => track.ActionClips).FirstOrDefault(clip => clip.ClipData.ClipName == name);
            return ret;
        }

        public void Play() {
            State = EState.Playing;
        }

        public void Resume() {
            State = EState.Playing;
        }

        public void Pause() {
            State = EState.Pause;
        }

        /// <summary>
        /// Zeroing CurrentTime first makes _Interrupt roll back every entered item, since its
        /// cutoff becomes -0.01 and every start time at or after zero lies beyond it.
        /// </summary>
        public void Interrupt() {
            CurrentTime = 0;
            _Interrupt();
            Stop();
        }

        /// <summary>
        /// Callbacks fire only while the receiver is alive: OnLogicEnd at most once, then
        /// OnPlayFinish. OnDestroy tears down the items and the clock before the state becomes
        /// Finished.
        /// </summary>
        public void Stop() {
            if (EventReceiver != null) {
                if (!IsLogicEnd) {
                    SetEnd();
                    EventReceiver.OnLogicEnd(this);
                }
                EventReceiver.OnPlayFinish(this);
            }
            OnDestroy();
            State = EState.Finished;
        }

        /// <summary>
        /// Initializes each group, then its tracks, then their clips, so parents are initialized
        /// before their children; null groups and tracks are skipped. The plot actor list starts
        /// with a capacity of 6.
        /// </summary>
        public void Initialize() {
            if (_pre_initialized) {
                return;
            }
            _pre_initialized = true;
            foreach (var group in _groups) {
                if (group == null) continue;
                group.OnInitialize();
                if (group is PlotActorPlayGroup)
                {
                    if (_plot_actor_groups == null)
                    {
                        _plot_actor_groups = new List<PlotActorPlayGroup>(6);
                    }
                    _plot_actor_groups.Add((PlotActorPlayGroup) group);
                }
                foreach (var track in group.TakePlayTracks) {
                    if (track == null) continue;
                    track.OnInitialize();
                    foreach (var clip in track.ActionClips) {
                        clip.OnInitialize();
                    }
                }
            }
        }

        /// <summary>
        /// 算法没有保证艺术效果，只是保证数学上正确
        /// Tick链中的PlayTime在最外层时间变化一定是单调递增。但TakePlay时间则没有等保证
        /// 方案：先计算出所有必须行为对象，然后再挨个执行需要执行的行为。
        /// </summary>
        public void Sample(bool forward = false) {
            // With forward set, sampling resumes from PreviousTime without rolling back; otherwise
            // it interrupts, resets and replays from zero.
            _Internal_Sample(forward);
        }

        /// <summary>
        /// A lazy iterator, so the condition is tested when the sequence is enumerated, and each
        /// enumeration re-tests it against the flags as they are at that moment.
        /// </summary>
        public IEnumerable<TakePlayGroup> GetGroup(Func<TakePlayGroup, bool> condition, TakePlayGroup[] groups) {
            var len = groups.Length;
            for (var i = 0; i < len; ++i) {
                var group = groups[i];
                if (condition(group)) {
                    yield return group;
                }
            }
        }

        /// <summary>
        /// Flattens the tracks of the given groups, skipping null groups, null track arrays and
        /// null tracks; is_reverse walks each group's tracks last to first while groups keep their
        /// order.
        /// </summary>
        public IEnumerable<TakePlayTrack> GetTrack(Func<TakePlayTrack, bool> condition,
        IEnumerable<TakePlayGroup> groups, bool is_reverse = false) {
            IEnumerator<TakePlayGroup> e1_group = groups.GetEnumerator();
            while (true) {
                if (!e1_group.MoveNext()) {
                    break;
                }
                TakePlayGroup group = e1_group.Current;
                if (group == null || group.TakePlayTracks == null) {
                    continue;
                }
                var len = group.TakePlayTracks.Length;
                if (is_reverse) {
                    for (var i = len - 1; i >= 0; --i) {
                        TakePlayTrack track = group.TakePlayTracks[i];
                        if (track != null && condition(track)) {
                            yield return track;
                        }
                    }
                    continue;
                }
                for (var i = 0; i < len; ++i) {
                    TakePlayTrack track = group.TakePlayTracks[i];
                    if (track != null && condition(track)) {
                        yield return track;
                    }
                }
            }
        }

        /// <summary>
        /// Same flattening one level down: clips of the given tracks, nulls skipped, with each
        /// track's clips optionally walked in reverse.
        /// </summary>
        public IEnumerable<TakePlayClip> GetClip(Func<TakePlayClip, bool> condition,
        IEnumerable<TakePlayTrack> tracks, bool is_reverse = false) {
            IEnumerator<TakePlayTrack> e1_track = tracks.GetEnumerator();
            while (true) {
                if (!e1_track.MoveNext()) {
                    break;
                }
                TakePlayTrack track = e1_track.Current;
                if (track == null || track.ActionClips == null) {
                    continue;
                }
                var len = track.ActionClips.Length;
                if (is_reverse) {
                    for (var i = len - 1; i >= 0; --i) {
                        TakePlayClip clip = track.ActionClips[i];
                        if (clip != null && condition(clip)) {
                            yield return clip;
                        }
                    }
                    continue;
                }
                for (var i = 0; i < len; ++i) {
                    TakePlayClip clip = track.ActionClips[i];
                    if (clip != null && condition(clip)) {
                        yield return clip;
                    }
                }
            }
        }

        /// <summary>
        /// Enumerates the sequence once, in order, and applies the action to each element; with the
        /// lazy sources above, filters are evaluated as each element is reached.
        /// </summary>
        public void EachAction<T>(Action<T> action, IEnumerable<T> enumerable) {
            IEnumerator<T> e1 = enumerable.GetEnumerator();
            while (true) {
                if (!e1.MoveNext()) {
                    break;
                }
                T clip = e1.Current;
                action(clip);
            }
        }

        /// <summary>
        /// Advances CurrentTime by the unscaled delta times the take clock's scale (held while a
        /// stun runs), then updates active clips, tracks and groups in that order. Only the
        /// Playing state advances.
        /// </summary>
        public void Update(float unscaled_delta_time) {
            // The clock is looked up even in states that return early.
            float paly_time_rate = Timekeeper.instance.GetTakeClock(this).timeScale;
            if (State == EState.Ready || State == EState.Finished || State == EState.Pause) {
                return;
            }
            if (State == EState.Playing) {
                // Stun time counts unscaled time and CurrentTime stays frozen. After
                // StartStun(0.5) with 0.2 s frames, the count reaches 0.2, 0.4, then 0.6, which
                // clears the stun; CurrentTime advances again from the fourth frame.
                if (_stun) {
                    _stun_time_count += unscaled_delta_time;
                    _stun = _stun_time_count < _stun_time;
                } else {
                    CurrentTime += unscaled_delta_time * paly_time_rate;
                }

                // These sequences are lazy: enumerating clips re-runs the track and group filters,
                // and each later pass re-filters from scratch. Updates run innermost first: clips,
                // then tracks, then groups.
                var groups = GetGroup(group => group.IsEnter && !group.IsExit, _groups);
                var tracks = GetTrack(track => track.IsEnter && !track.IsExit, groups);
                var clips = GetClip(clip => clip.IsEnter && !clip.IsExit, tracks);

                EachAction(clip => { clip.Update(unscaled_delta_time); }, clips);
                EachAction(track => { track.Update(unscaled_delta_time); }, tracks);
                EachAction(group => { group.Update(unscaled_delta_time); }, groups);
            }
        }

        /// <summary>
        /// Advances the take clock once, then ticks active items outermost first, the reverse of
        /// the order Update uses.
        /// </summary>
        public void Tick(bool forward = true) {
            Timekeeper.instance.GetTakeClock(this).Update();
            var groups = GetGroup(group => group.IsEnter && !group.IsExit, _groups);
            var tracks = GetTrack(track => track.IsEnter && !track.IsExit, groups);
            var clips = GetClip(clip => clip.IsEnter && !clip.IsExit, tracks);
            EachAction(group => { group.OnTick(); }, groups);
            EachAction(track => { track.OnTick(); }, tracks);
            EachAction(clip => { clip.OnTick(); }, clips);
        }

        /// <summary>
        /// Tolerates one fixed timestep: with fixedDeltaTime 0.02, a start of 1.015 against 1.0
        /// gives 0.015 &lt;= 0.02, so it counts as reached.
        /// </summary>
        public bool IsLessEqual(float src, float dest) {
            float threshold = 0;
            threshold = Time.fixedDeltaTime;
            return src - dest <= threshold;
        }

        /// <summary>
        /// next_time is the time after this step; with CurrentTime 1.0, delta 0.1 and scale 2 it is
        /// 1.2, so items starting up to 1.22 enter. Each item enters once because of the !IsEnter
        /// filter.
        /// </summary>
        public void Enter(float delta_time) {
            float playtimeRate = Timekeeper.instance.GetTakeClock(this).timeScale;
            var next_time = CurrentTime + delta_time * playtimeRate;

            var groups = GetGroup(
                             group => IsLessEqual(group.StartTime, next_time) && !group.IsEnter, _groups);
            EachAction(group => {
                group.IsEnter = true;
                group.OnEnter();
            }, groups);

            // Tracks are looked for only under entered groups, including those entered just above,
            // and clips only under entered tracks, so a child never enters before its parent.
            groups = GetGroup(group => group.IsEnter, _groups);
            var tracks = GetTrack(
                             track => IsLessEqual(track.StartTime, next_time) && !track.IsEnter, groups);
            EachAction(track => {
                track.IsEnter = true;
                track.OnEnter();
            }, tracks);

            tracks = GetTrack(track => track.IsEnter, groups);
            var clips = GetClip(clip => IsLessEqual(clip.StartTime, next_time) && !clip.IsEnter, tracks);
            EachAction(clip => {
                clip.IsEnter = true;
                clip.OnEnter();
            }, clips);
        }

        /// <summary>
        /// Rolls the flags back to CurrentTime. Entered items that start after it, and exited items
        /// whose span contains it, get OnInterrupt and have both flags cleared so Enter and Exit
        /// can fire for them again.
        /// </summary>
        private void _Interrupt() {
            var next_time = CurrentTime;
            // A cutoff at or below zero becomes -0.01, so items starting at 0 count as after it
            // and are reset.
            if (next_time <= 0) {
                next_time = -0.01f;
            }
            var groups = GetGroup(group => group.IsEnter, _groups);
            var tracks = GetTrack(track => track.IsEnter, groups, true);
            var clips = GetClip(clip => clip.StartTime > next_time && clip.IsEnter, tracks, true);

            // These sets are not computed here but when each EachAction below enumerates them.
            // Clips are cleared first, then tracks, then groups, so the group IsEnter filter still
            // holds while their tracks and clips are walked.
            var clips_enter = clips;
            tracks = GetTrack(track => track.StartTime > next_time && track.IsEnter, groups, true);
            var tracks_enter = tracks;
            // Enter Order
            groups = GetGroup(group => group.StartTime > next_time && group.IsEnter, _groups);
            var groups_enter = groups;

            groups = GetGroup(group => true, _groups);
            tracks = GetTrack(track => true, groups, true);
            clips = GetClip(
                clip => clip.IsExit && clip.StartTime <= next_time && clip.EndTime >= next_time, tracks, true);

            var clips_exit = clips;
            tracks = GetTrack(
                track => track.IsExit && track.StartTime <= next_time && track.EndTime >= next_time, groups, true);
            var tracks_exit = tracks;
            groups = GetGroup(
                group => group.IsExit && group.StartTime <= next_time && group.EndTime >= next_time,
                _groups);
            var groups_exit = groups;

            var e1 = clips_enter.GetType();
            EachAction(clip => {
                clip.OnInterrupt();
                clip.IsEnter = false;
                clip.IsExit = false;
            }, clips_enter);
            EachAction(clip => {
                clip.OnInterrupt();
                clip.IsEnter = false;
                clip.IsExit = false;
            }, clips_exit);
            EachAction(track => {
                track.OnInterrupt();
                track.IsEnter = false;
                track.IsExit = false;
            }, tracks_enter);
            EachAction(track => {
                track.OnInterrupt();
                track.IsEnter = false;
                track.IsExit = false;
            }, tracks_exit);
            EachAction(group => {
                group.OnInterrupt();
                group.IsEnter = false;
                group.IsExit = false;
            }, groups_enter);
            EachAction(group => {
                group.OnInterrupt();
                group.IsEnter = false;
                group.IsExit = false;
            }, groups_exit);
        }

        /// <summary>
        /// Finishes entered, not yet exited items whose EndTime is strictly below CurrentTime, so
        /// one ending exactly now stays active. Children are exited before groups are marked, so
        /// the !IsExit group filter still reaches their tracks and clips in this call.
        /// </summary>
        public void Exit() {
            var groups = GetGroup(group => !group.IsExit, _groups);
            var tracks = GetTrack(track => !track.IsExit, groups);
            var clips = GetClip(clip => clip.EndTime < CurrentTime && !clip.IsExit && clip.IsEnter, tracks);

            tracks = GetTrack(track => track.EndTime < CurrentTime && !track.IsExit && track.IsEnter, groups);

            groups = GetGroup(group => group.EndTime < CurrentTime && !group.IsExit && group.IsEnter, _groups);

            EachAction(clip => {
                clip.OnExit();
                clip.IsExit = true;
            }, clips);
            EachAction(track => {
                track.OnExit();
                track.IsExit = true;
            }, tracks);
            EachAction(group => {
                group.OnExit();
                group.IsExit = true;
            }, groups);

            // Outside the editor, reaching the take length stops the take through the actor's
            // manager and clamps CurrentTime to the length.
            if (!IsEditor && CurrentTime >= TakeData.Length) {
                Actor.ActorTakePlayManager.StopTake(this);
                CurrentTime = TakeData.Length;
            }
        }

        /// <summary>
        /// Calls OnReset on active items, outermost first.
        /// </summary>
        public void Reset() {
            var groups = GetGroup(group => group.IsEnter && !group.IsExit, _groups);
            var tracks = GetTrack(track => track.IsEnter && !track.IsExit, groups);
            var clips = GetClip(clip => clip.IsEnter && !clip.IsExit, tracks);

            EachAction(group => { group.OnReset(); }, groups);
            EachAction(track => { track.OnReset(); }, tracks);
            EachAction(clip => { clip.OnReset(); }, clips);
        }

        /// <summary>
        /// Enter(0) enters items starting by CurrentTime within the tolerance. In backward mode the
        /// clock and active items are reset after that.
        /// </summary>
        void _Internal_Sample(bool forward) {
            Initialize();
            if (!forward) {
                _Interrupt();
            }
            Enter(0);
            if (!forward) {
                Timekeeper.instance.GetTakeClock(this).Reset();
                Reset();
            }
            // Replays in fixedDeltaTime steps; with step 0.02, forward false and CurrentTime 0.05,
            // the loop runs at time 0, 0.02 and 0.04. Each step advances the clock, ticks and
            // updates groups, then tracks, then clips, then updates the actor's animator. Exit
            // runs after the loop.
            var time = forward ? PreviousTime : 0;
            while (time < CurrentTime) {
                Timekeeper.instance.GetTakeClock(this).Update();
                // All with a constant true serves only to visit every element. An item is stepped
                // only once its start is at or before the step time and its start plus
                // UnscaledPlayTime is still at or before CurrentTime.
                _groups.Where(group => group.IsEnter && !group.IsExit).All(group => {
                if (group.StartTime + group.UnscaledPlayTime <= CurrentTime && group.StartTime <= time) {
                    group.OnTick();
                    group.Update(Time.fixedDeltaTime);
                }

                return true;
                });
                _groups.Where(group => group.IsEnter && !group.IsExit && group.TakePlayTracks != null)
                .SelectMany(group => group.TakePlayTracks).Where(track => track != null && track.IsEnter && !track.IsExit)
                .All(track => {
                if (track.UnscaledPlayTime + track.StartTime <= CurrentTime && track.StartTime <= time) {
                    track.OnTick();
                    track.Update(Time.fixedDeltaTime);
                }

                return true;
                });
                

                _groups.Where(group => group.IsEnter && !group.IsExit && group.TakePlayTracks != null)
                .SelectMany(group => group.TakePlayTracks).Where(track => track != null && track.IsEnter && !track.IsExit && track.ActionClips != null).SelectMany(track => track.ActionClips).Where(clip => clip.IsEnter && !clip.IsExit)
                .All(clip => {
                    if (clip.StartTime + clip.UnscaledPlayTime <= CurrentTime && clip.StartTime <= time) {
                        clip.OnTick();
                        clip.Update(Time.fixedDeltaTime);
                    }

                    return true;
                });
                Actor.UpdateAnimator(true);
                time += Time.fixedDeltaTime;
            }
            Exit();
        }

        /// <summary>
        /// Destroys clips, then their track, then the group, and clears _pre_initialized so
        /// Initialize can run again. The clock is removed only if still registered, so a second
        /// call leaves it alone.
        /// </summary>
        public void OnDestroy() {
            foreach (var group in _groups) {
                if (group == null) continue;
                foreach (var track in group.TakePlayTracks) {
                    if (track == null) continue;
                    foreach (var clip in track.ActionClips) {
                        clip.OnDestroy();
                    }
                    track.OnDestroy();
                }
                group.OnDestroy();
            }
            _pre_initialized = false;
            if (SceneController != null)
            {
                SceneController.Destroy();
            }
            if (Timekeeper.instance.HasTakeClock(this)) {
                Timekeeper.instance.RemoveTakeClock(this);
            }
        }

        /// <summary>
        /// A stun that is already running is neither extended nor restarted; the call is ignored
        /// until it ends.
        /// </summary>
        public void StartStun(float time) {
            if (!_stun) {
                _stun = true;
                _stun_time = time;
                _stun_time_count = 0;
            }
        }
    }

}
