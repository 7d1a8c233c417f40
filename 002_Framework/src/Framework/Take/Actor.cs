/*
 * Drives one animated actor through takes and connects it to an optional logic-side script object.
 * PlayTake builds a TakePlay, registers it with the lazily created ActorTakePlayManager, and files
 * it into the prepare, current, QTE-effect or dead slot according to its type. TakePlayFinished
 * later reads those slots. UpdateTake and UpdateTakeEnterAndTick advance the manager and refresh
 * the lazily built animator wrapper. Targeting queries such as GetMovePoints, GetSpot and
 * GetShieldOffset pass straight to the script object and do nothing without one. The file also
 * holds a recursive child lookup and a time-scale blend curve.
 */
using System;
using System.Collections.Generic;
using Framework.Battle;
using JetBrains.Annotations;

using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;

namespace Framework.Take
{
    /// <summary>
    /// Wraps a list so it can be passed as one object and walked with foreach, which only needs the
    /// public GetEnumerator. LstActor must be assigned first or enumeration throws.
    /// </summary>
    public class ActorList
    {
        public List<Actor> LstActor { get; set; }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return LstActor.GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps a list of move-point infos for the script object. Add appends to LstMovePoint, which
    /// must be assigned first.
    /// </summary>
    public class MoveClipPointInfoList
    {
        public List<MoveClipPointInfo> LstMovePoint { get; set; }
        public void Add(MoveClipPointInfo info)
        {
            LstMovePoint.Add(info);
        }
    }

    public class Actor : MonoBehaviour, ITakeActor
    {
        /// <summary>
        /// These wrappers are shared by every Actor. Each GetSpot call points them at its own
        /// arguments instead of allocating new ones, so afterwards they still refer to the last
        /// caller's lists.
        /// </summary>
        private static ActorList _s_actorlst = new ActorList();
        private static MoveClipPointInfoList _s_movetolst = new MoveClipPointInfoList();
        // script will find actor from entityid in pvx, other scenes will ignore this
        // 纯粹导播Actor的逻辑层相关
        public interface IScriptObject : ITakeEventReceiver
        {
            void Update();
            void OnDestroy();
            void SetActive(bool is_active);
            void SetVisible(bool is_visible);
            void GetMovePoints(
                BattleTargetType type,
                BattleTargetSide side,
                IEnumerable<Actor> targets,
                string slot_name,
                bool use_range_type,
                ICollection<IMovePoint> points);
            // 让玩家Actor执行动作的Target同Entity被找到的Target的坐标一致
            void GetSpot(BattleTargetType type,
                BattleTargetSide side,
                ActorList targets,
                string slot_name,
                bool use_range_type,
                MoveClipPointInfoList infos,
                bool is_need_offset);
            void GetShieldOffset(Actor target, Vector3[] point_array);
        }
        /// <summary>
        /// Null until SetScriptObject is called. Every query forwarder below checks for null and
        /// does nothing without it, and OnDestroy calls its OnDestroy and then clears it.
        /// </summary>
        public IScriptObject ScriptObject { get; private set; }

        public void SetScriptObject([NotNull] IScriptObject script_object)
        {
            ScriptObject = script_object;
        }

        /// <summary>
        /// Starts a take without registering it with ActorTakePlayManager or filing it into any
        /// take slot, so nothing in this class tracks the returned TakePlay. The script object is
        /// passed only through a WeakReference.
        /// </summary>
        public TakePlay PlayTakeStatic([NotNull] TakeData take_data, Actor[] friendly, Actor[] hostile)
        {
            return TakePlay.Play(take_data, this, friendly, hostile, new WeakReference(ScriptObject));
        }

        public TakePlay PlayTake(TakeData take_data, Actor[] friendly, Actor[] hostile, TakeType type, bool replace = true, bool follow_camera = false, bool force_shake = false)
        {
            // Follow-camera mode turns the take's own camera off, and force_shake is forwarded as
            // the big-shake flag.
            if (take_data)
            {
                take_data.SetCameraEnabled(!follow_camera);
                take_data.SetBigShake(force_shake);
            }
            var take_play = TakePlay.Play(take_data, this, friendly, hostile, new WeakReference(ScriptObject));
            // If the manager refuses the take, it is destroyed at once and null is returned, so no
            // slot below ever holds a rejected take.
            if (!ActorTakePlayManager.PlayTake(take_play))
            {
                if (take_play != null)
                {
                    take_play.OnDestroy();
                }
                return null;
            }

            _current_take_type = type;
            // Attack and start takes become the current take and cancel a pending prepare take,
            // which is interrupted and removed from the manager. The reference is copied before
            // Interrupt so that the same instance is removed.
            if (type == TakeType.Atk || type == TakeType.Start)
            {
                if (PrepareTake != null)
                {
                    var take = PrepareTake;
                    PrepareTake.Interrupt();
                    ActorTakePlayManager.RemoveTake(take);
                }
                CurrentTake = take_play;

            }
            else if (type == TakeType.Prepare)
            {
                // Only the first prepare take is kept. A later one is still registered and
                // returned but not stored here.
                if (PrepareTake == null)
                {
                    PrepareTake = take_play;
                }

            }
            else if (type == TakeType.QteEffect)
            {
                // At most one QTE-effect take is held. A second request logs an error and returns
                // the existing take instead of the new one.
                if (QteEffectTake != null)
                {
                    Develop.LogError("qte effect not null, can't set");
                    return QteEffectTake;
                }
                QteEffectTake = take_play;
            }
            else if (type == TakeType.Dead)
            {
                // Like the QTE slot, a second dead take logs an error and the first one is
                // returned.
                if (DeadTake != null)
                {
                    Develop.LogError("dead again");
                    return DeadTake;
                }
                DeadTake = take_play;
            }
            return take_play;
        }

        /// <summary>
        /// Once a dead take exists, it alone decides, and both Finished and Pause count as done.
        /// Otherwise logic_end=true also accepts a current take whose logic has ended, while false
        /// waits until CurrentTake is null.
        /// </summary>
        public bool TakePlayFinished(bool logic_end)
        {
            if (DeadTake == null)
            {
                if (logic_end)
                {
                    return CurrentTake == null || CurrentTake.IsLogicEnd;
                }
                return CurrentTake == null;
            }
            return DeadTake.State == TakePlay.EState.Finished || DeadTake.State == TakePlay.EState.Pause;
        }

        public TakePlay PrepareTake;

        public TakePlay DeadTake;

        public TakePlay QteEffectTake;

        [NonSerialized]
        public ActivePlayClip.EType ActiveType = ActivePlayClip.EType.Null;

        /// <summary>
        /// Renderers are gathered only once here, so SetVisible toggles only the renderers that
        /// existed under the object at Awake.
        /// </summary>
        internal void Awake()
        {
            _InitRenderers();
        }

        /// <summary>
        /// Releases both managers, notifies and drops the script object, then removes and destroys
        /// the default clip playable before disposing of the animator wrapper it was added to.
        /// </summary>
        void OnDestroy()
        {
            if (_animation_manager != null)
            {
                _animation_manager.Release();
                _animation_manager = null;
            }

                if(_take_play_manager != null)
                {
                    _take_play_manager.Release();
                    _take_play_manager = null;
                }
            if (ScriptObject != null)
            {
                ScriptObject.OnDestroy();
                ScriptObject = null;
            }

            if (_default_clip_playable.IsValid())
            {
                ActorAnimatorWrap.RemoveClipPlayable(_default_clip_playable);
                _default_clip_playable.Destroy();
            }

            if (_actor_animator_wrap != null)
            {
                _actor_animator_wrap.Dispose();
            }
        }

        /// <summary>
        /// Does nothing until ActorTakePlayManager has been created. After the manager advances,
        /// the animator is re-evaluated. Any exception is logged instead of thrown, so one actor's
        /// failure does not reach the caller.
        /// </summary>
        public void UpdateTake(float unscaled_delta_time)
        {
            if (_take_play_manager != null)
            {
                try
                {
                    _take_play_manager.UpdateTake(unscaled_delta_time);
                    UpdateAnimator(true);
                }
                catch (Exception ex)
                {
                    Develop.LogException(ex);
                }
            }
        }

        private global::Take.TakePlay.ActorAnimatorWrap _actor_animator_wrap;

        /// <summary>
        /// Created on first access around this object's Animator. UpdateAnimator and OnDestroy read
        /// the field directly and skip their work until then.
        /// </summary>
        public global::Take.TakePlay.ActorAnimatorWrap ActorAnimatorWrap
        {
            get
            {
                return _actor_animator_wrap ?? (_actor_animator_wrap = new global::Take.TakePlay.ActorAnimatorWrap
                {
                    Animator = GetComponent<Animator>()
                });
            }
        }

        private AnimationClipPlayable _default_clip_playable;
        public void SetDefault(AnimationClip clip)
        {
            // The returned playable is kept so OnDestroy can remove it from the wrapper and
            // destroy it.
            _default_clip_playable = ActorAnimatorWrap.AddClipPlayable(clip, 0, 1);
        }

        // 每帧可能不会调用到，看其他组件是否有调用，如果没有需要调用该函数
        public void UpdateAnimator(bool need_evaluate)
        {
            if (_actor_animator_wrap != null)
            {
                // An editor-driven current take always forces evaluation, whatever need_evaluate
                // says.
                _actor_animator_wrap.RefreshWeight(need_evaluate || (CurrentTake != null && CurrentTake.IsEditor));
            }
        }

        public void UpdateTakeEnterAndTick(float delta_time)
        {
            // Works like UpdateTake, with the same null guard and exception logging, but without
            // the animator refresh.
            if(_take_play_manager != null)
            {
                try
                {
                    _take_play_manager.UpdateEnterAndTick(delta_time);
                }
                catch (Exception ex)
                {
                    Develop.LogException(ex);
                }
            }
        }

        public void GetMovePoints(BattleTargetType type, BattleTargetSide side, IEnumerable<Actor> targets, string slot_name, bool use_range_type, List<IMovePoint> points)
        {
            if (ScriptObject != null)
            {
                ScriptObject.GetMovePoints(type, side, targets, slot_name, use_range_type, points);
            }
        }

        public void GetSpot(BattleTargetType type,
            BattleTargetSide side,
            List<Actor> targets,
            string slot_name,
            bool use_range_type,
            List<MoveClipPointInfo> infos,
            bool is_need_offset = false)
        {
            if (ScriptObject != null)
            {
                // The wrappers hold the caller's own list objects, so anything the script object
                // adds through them ends up in targets and infos.
                _s_actorlst.LstActor = targets;
                _s_movetolst.LstMovePoint = infos;
                ScriptObject.GetSpot(type, side, _s_actorlst, slot_name, use_range_type, _s_movetolst, is_need_offset);
            }
        }

        public void GetShieldOffset(Actor target, Vector3[] point_offset)
        {
            if (ScriptObject != null)
            {
                ScriptObject.GetShieldOffset(target, point_offset);
            }
        }

        public Transform GetTransform(string slot_name)
        {

            // Depth-first search from this actor's root, so the actor itself matches if its own
            // name equals slot_name.
            return BattleHelper.FindInChild(transform, slot_name); ;
        }

        /// <summary>
        /// Keeps the direction from the actor to original_info, but uses the target's horizontal
        /// distance and height, and faces back toward the actor. Example: actor at (0,0,0),
        /// original at (0,0,5), target at (3,1,4), no offset gives a flat distance of 5, direction
        /// (0,0,1), and a result of (0,1,5) facing -z. The shield offset comes from this actor's
        /// own script object and is added to the target position before measuring.
        /// </summary>
        public virtual MovePointInfo GetDestinationMovePoint(MovePointInfo original_info, MovePointInfo target_info, bool is_need_offset)
        {
            Vector3 point_offset = Vector3.zero;
            if (is_need_offset)
            {
                Vector3[] point_array = new Vector3[1];
                GetShieldOffset(this, point_array);
                point_offset = point_array[0];
            }

            float height = target_info.Position.y;
            // dir需要水平位置处理
            Vector3 dir = target_info.Position - transform.position + point_offset;
            dir = new Vector3(dir.x, 0, dir.z);
            float distance = dir.magnitude;

            Vector3 dist_dir = (original_info.Position - transform.position);
            dist_dir = new Vector3(dist_dir.x, 0, dist_dir.z).normalized;
            Vector3 dest_pos = transform.position + (dist_dir * distance);
            dest_pos = new Vector3(dest_pos.x, height, dest_pos.z);
            var rotation = original_info.Rotation;
            // If the original point is straight above or on the actor, the flat direction is zero.
            // The result then sits at the actor's horizontal position and keeps the original
            // rotation.
            if (!Mathf.Approximately(dist_dir.magnitude, 0))
            {
                rotation = Quaternion.LookRotation(-dist_dir, transform.up);
            }
            return new MovePointInfo(dest_pos, rotation, Vector3.one);
        }

        private Renderer[] _renderers;

        private void _InitRenderers()
        {
            _renderers = GetComponentsInChildren<Renderer>();
        }

        public void SetActive(bool is_active)
        {
            gameObject.SetActive(is_active);
            if (ScriptObject != null)
            {
                ScriptObject.SetActive(is_active);
            }
        }

        public void SetVisible(bool is_visible)
        {
            // Showing reactivates an inactive object first. Hiding leaves the object active and
            // only disables the cached renderers.
            if (is_visible && !gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            foreach (var renderer in _renderers)
            {
                renderer.enabled = is_visible;
            }
            if (ScriptObject != null)
            {
                ScriptObject.SetVisible(is_visible);
            }
        }

        public TakePlay CurrentTake = null;
        private TakeType _current_take_type;

        /// <summary>
        /// Created on first access. The update methods check the field instead, so takes are not
        /// ticked until PlayTake or another caller has touched this property.
        /// </summary>
        public ActorTakePlayManager ActorTakePlayManager
        {
            get
            {
                if(_take_play_manager == null)
                {
                    _take_play_manager = new ActorTakePlayManager(this);
                }
                return _take_play_manager;
            }
        }
        private ActorTakePlayManager _take_play_manager;

        public ActorAnimationManager AnimationManager
        {
            get
            {
                // The first access builds the manager and initialises its graph on this object's
                // Animator. OnDestroy releases it.
                if (_animation_manager == null)
                {
                    _animation_manager = new ActorAnimationManager();
                    _animation_manager.InitGraph(GetComponent<Animator>());
                }
                return _animation_manager;
            }
        }
        private ActorAnimationManager _animation_manager;

        public GameObject GameObject{
            get{
                return this.gameObject;
            }
        }
    }
}

namespace Framework
{
    public class BattleHelper
    {
        /// <summary>
        /// Depth-first, pre-order: the root is tested first, then each child subtree in index
        /// order, and the first match is returned. A null root logs and returns null; a null or
        /// empty name returns null without searching.
        /// </summary>
        public static Transform FindInChild(Transform trans, string name)
        {
            if (trans == null)
            {
                Debug.LogError("trans is null");
                return null;
            }
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (trans.name == name)
            {
                return trans;
            }

            for (int i = 0; i < trans.childCount; ++i)
            {
                var child = FindInChild(trans.GetChild(i), name);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }
    }



    // 受击片段时停效果脚本
    public class TimeController
    {
        public float CurrentScale { get; private set; }

        private float _duration = 0;
        private float _target_scale = 0;

        private float _blend_in = 0;

        private float _blend_out = 0;

        private float _local_time = 0;
        /// <summary>
        /// Blend times are clamped to fit inside duration. With duration 1, blend_in 2 and
        /// blend_out 0.5, blend_in becomes 1 and blend_out becomes 0.
        /// </summary>
        public TimeController(float target_scale, float duration, float blend_in, float blend_out)
        {
            CurrentScale = 1;
            _target_scale = target_scale;
            _duration = duration;
            _local_time = 0;
            _blend_in = Mathf.Min(blend_in, _duration);
            _blend_out = Mathf.Min(blend_out, _duration - _blend_in);
        }

        /// <summary>
        /// Scale ramps linearly from 1 to the target over blend_in, holds, then ramps back to 1
        /// over the last blend_out seconds. Example: target 0.2, duration 1, blend_in 0.2 and
        /// blend_out 0.3 give 0.6 at 0.1s, 0.2 from 0.2s to 0.7s, and 0.6 again at 0.85s.
        /// </summary>
        public void Update(float delta_time)
        {
            _local_time += Time.deltaTime;
            if (_local_time < _blend_in)
            {
                CurrentScale = Mathf.Lerp(1, _target_scale, _local_time / _blend_in);
            }
            else if (_local_time >= _blend_in && _local_time < _duration - _blend_out)
            {
                CurrentScale = _target_scale;
            }
            else
            {
                CurrentScale = Mathf.Lerp(_target_scale, 1, (_local_time - (_duration - _blend_out)) / _blend_out);
            }
        }

        public bool Finish
        {
            get
            {
                return _local_time >= _duration;
            }
        }
    }
}
