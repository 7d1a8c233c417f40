/*
 * Drives an IMoveTo take play along a chain of timed move points, each turned into a world
 * position either from a fixed offset or from an actor of the take. OnInitialize finds the mover
 * and numbers the points, and OnEnter records the mover's starting position. Each OnUpdate then
 * picks the four points around PlayTime with GetPointData and turns them into positions with
 * GetPosition. It blends the middle two either linearly or along a cubic Bezier curve. OnExit
 * snaps the mover to the last point, while OnReset and OnInterrupt put it back where OnEnter found
 * it.
 */
using System;
using Framework.Battle;
using UnityEngine;

namespace Framework.Take
{
    public class MoveToPlayClip : TakePlayClip
    {
        /// <summary>
        /// Mover found by OnInitialize; every later hook calls it without a null check, so
        /// OnInitialize must run before OnEnter.
        /// </summary>
        private IMoveTo _move_play;

        private Vector3 _initial_position;
        private Vector3 _last_position;



        public MoveToPlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        public MoveToClipData MoveToClipData
        {
            get
            {
                return ClipData as MoveToClipData;
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            _move_play = take_play.FindTakePlay(MoveToClipData.TakePlay) as IMoveTo;

            // Each point's Index becomes its array position; GetPointData uses it to reach the
            // neighbours of the points it finds, so the numbering must be redone if MovePoints is
            // replaced.
            for (int i = 0, length = MoveToClipData.MovePoints.Length; i < length; i++)
            {
                MoveToClipData.MovePoints[i].Index = i;
            }
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Saved so OnReset and OnInterrupt can return the mover to where it stood when the
            // clip began.
            _initial_position = _move_play.Position();
            _last_position = Vector3.zero;
        }

        /// <summary>
        /// Returns four points in order: the one before the previous point, the last point whose
        /// Time is not after time, the first point whose Time is after it, and the point after
        /// that. With points at times 0, 1, 2, 3 and time 1.5 this gives points 0, 1, 2, 3. With
        /// time 2.5 it gives 1, 2, 3, 3, since the last point stands in for its own successor.
        /// MovePoints must hold at least one point.
        /// </summary>
        public MoveToPointData[] GetPointData(float time)
        {
            int length = MoveToClipData.MovePoints.Length;

            //初始化前面点
            MoveToPointData pre_pre_point = MoveToClipData.MovePoints[0];
            MoveToPointData pre_point = MoveToClipData.MovePoints[0];

            //初始化当前点
            MoveToPointData cur_point = MoveToClipData.MovePoints[0];

            //初始化后面点
            MoveToPointData post_point = MoveToClipData.MovePoints[0];

            // Points are taken to be sorted by Time; the scan stops at the first point later than
            // time.
            for (int i = 0; i < length; i++)
            {
                MoveToPointData point = MoveToClipData.MovePoints[i];
                if (point.Time > time)
                {
                    cur_point = point;
                    break;
                }

                pre_point = point;
            }

            // When pre_point is point 0 or 1, pre_pre_point stays point 0, which for point 1 is
            // already its predecessor.
            if (pre_point.Index > 1)
            {
                pre_pre_point = MoveToClipData.MovePoints[pre_point.Index - 1];
            }

            post_point = cur_point.Index < (length - 1) ? MoveToClipData.MovePoints[cur_point.Index + 1] : cur_point;

            return new[] { pre_pre_point, pre_point, cur_point, post_point };
        }

        /// <summary>
        /// Global points return Offset unchanged. Other points add Offset to the chosen actor, or
        /// fall back to Offset alone when no actor matches the side and index.
        /// </summary>
        public Vector3 GetPosition(MoveToPointData point)
        {
            if (point.Position == MoveToPointData.PositionType.Global)
            {
                return point.Offset;
            }

            // 非世界坐标的根据目标类型 获取Actor对象
            Actor actor = null;

            switch (point.Side)
            {
                // All counts friendly targets first, then hostile ones. With 2 friendly and 3
                // hostile targets, TargetIndex 3 selects HostileTargets[1], and 5 or more selects
                // no actor.
                case BattleTargetSide.All:
                    if (point.TargetIndex < take_play.FriendlyTargets.Length + take_play.HostileTargets.Length)
                    {
                        int valid_index = point.TargetIndex;
                        if (point.TargetIndex >= take_play.FriendlyTargets.Length)
                        {
                            valid_index = point.TargetIndex - take_play.FriendlyTargets.Length;
                            actor = take_play.HostileTargets[valid_index];
                        }
                        else
                        {
                            actor = take_play.FriendlyTargets[valid_index];
                        }
                    }

                    break;
                // Friendly index 0 is the take's own actor, so friendly targets start at index 1:
                // TargetIndex 2 selects FriendlyTargets[1].
                case BattleTargetSide.Friendly:
                    if (point.TargetIndex == 0)
                    {
                        actor = take_play.Actor;
                    }
                    else
                    {
                        int valid_index = point.TargetIndex - 1;
                        if (valid_index < take_play.FriendlyTargets.Length)
                        {
                            actor = take_play.FriendlyTargets[valid_index];
                        }
                    }

                    break;
                case BattleTargetSide.Hostile:
                    if (point.TargetIndex < take_play.HostileTargets.Length)
                    {
                        actor = take_play.HostileTargets[point.TargetIndex];
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (actor == null)
            {
                return point.Offset;
            }

            // Actor and Spot both use the actor's root position, Transform uses the named slot
            // through GetTransform, and None ignores the actor.
            switch (point.Target)
            {
                case MoveToPointData.TargetType.Actor:
                    return actor.transform.position + point.Offset;
                case MoveToPointData.TargetType.Spot:
                    return actor.transform.position + point.Offset;
                case MoveToPointData.TargetType.Transform:
                    return actor.GetTransform(point.SlotName).position + point.Offset;
                case MoveToPointData.TargetType.None:
                    return point.Offset;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // Recomputed every frame, so actors that move while the clip plays drag their points
            // with them.
            var posts = GetPointData(PlayTime);

            MoveToPointData pre_pre_point = posts[0];
            MoveToPointData pre_point = posts[1];
            MoveToPointData cur_point = posts[2];
            MoveToPointData post_point = posts[3];

            Vector3 pre_position = GetPosition(pre_point); 
            Vector3 cur_position = GetPosition(cur_point);

            float lerp_time = 0;
            // Two points less than 0.001 apart in time would make the ratio divide by almost zero,
            // so the move goes straight to cur_point.
            if (Math.Abs(cur_point.Time - pre_point.Time) < 0.001f)
            {
                lerp_time = 1;
            }
            else
            {
                // Past the last point cur_point is the first point, which makes this ratio fall
                // outside 0 to 1, so it is clamped to hold at the last point.
                lerp_time = Mathf.Clamp01((PlayTime - pre_point.Time) / (cur_point.Time - pre_point.Time));
            }

            Vector3 current;

            // The segment's shape comes from its starting point, pre_point.
            if (pre_point.MoveType == MoveToPointData.InterpolationType.Linear)
            {
                current = Vector3.Lerp(pre_position, cur_position, lerp_time);
            }
            else
            {
                Vector3 prePrePosition = GetPosition(pre_pre_point);
                Vector3 postPosition = GetPosition(post_point);

                // The first handle leaves pre_position along a quarter of the chord from the point
                // before it to the point after it. This mirrors the second handle of a curved
                // previous segment, so the two segments meet without a kink.
                Vector3 a = new Vector3(pre_position.x + (cur_position.x - prePrePosition.x) / 4.0f,
                    pre_position.y + (cur_position.y - prePrePosition.y) / 4.0f,
                    pre_position.z + (cur_position.z - prePrePosition.z) / 4.0f);

                // The second handle comes into cur_position against a quarter of the chord from
                // pre_position to the point after it, mirroring the first handle of a curved next
                // segment.
                Vector3 b = new Vector3(cur_position.x - (postPosition.x - pre_position.x) / 4.0f,
                    cur_position.y - (postPosition.y - pre_position.y) / 4.0f,
                    cur_position.z - (postPosition.z - pre_position.z) / 4.0f);

                current = Bezier(pre_position, a, b, cur_position, lerp_time);
            }

            if (MoveToClipData.FollowRotation)
            {
            }

            _move_play.MoveTo(current);
            _last_position = current;
        }

        public override void OnExit()
        {
            base.OnExit();

            int length = MoveToClipData.MovePoints.Length;
            // The last point is used whatever PlayTime reached, so an early exit still lands the
            // mover on the path's end.
            MoveToPointData point = MoveToClipData.MovePoints[length - 1];
            Vector3 position = GetPosition(point);

            _move_play.MoveTo(position);
            _last_position = position;
        }

        public override void OnReset()
        {
            base.OnReset();
            // Moves back without a check; if OnEnter has not run, _initial_position still holds
            // Vector3.zero.
            _move_play.MoveTo(_initial_position);
            _last_position = Vector3.zero;
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();
            // IsEnter is set by base OnEnter and cleared only in OnInitialize, so an interrupt
            // before the first OnEnter leaves the mover where it is.
            if (IsEnter)
            {
                _move_play.MoveTo(_initial_position);
            }
        }

        /// <summary>
        /// Cubic Bernstein form: t = 0 gives current, t = 1 gives next, and a and b only shape the
        /// path between them. At t = 0.5 the four weights are 1/8, 3/8, 3/8 and 1/8.
        /// </summary>
        public Vector3 Bezier(Vector3 current, Vector3 a, Vector3 b, Vector3 next, float t)
        {
            float u = 1 - t;

            Vector3 result = current * u * u * u + 3 * a * u * u * t + 3 * b * u * t * t + next * t * t * t;

            return result;
        }
    }
}
