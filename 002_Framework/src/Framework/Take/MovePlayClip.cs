/*
 * Moves either the clip's actor or effects spawned from an asset from resolved source points to
 * destination points over the clip's length. OnEnter records the actor's pose, InitialPointInfo
 * resolves both point lists through the actor's spot lookup with configured offsets, and
 * InitialEntity builds index pairs and entities; they run in that order because pairs index into
 * the point lists. Each OnUpdate sends every live entity through _Move, which interpolates with
 * _GetPosition. Without an asset the result goes into take_play.ActorMoveInfo rather than the
 * transform; with an asset the effect transforms move directly, entity i driven by pair i.
 */
using System;
using System.Collections.Generic;
using Framework.Battle;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Playables;

namespace Framework.Take
{
	/*ç§»åŠ¨actorç§»åŠ¨åˆ°æŒ‡å®šä½ç½®,åœ¨åŠ¨ç”»ct_from 0-ct_to 1æ—¶é—´æ®µå†…æ’­æ”¾*/
	public class MovePlayClip : TakePlayClip
	{

		/// <summary>
		/// Actor position and rotation at OnEnter; the non-attached source point and the pose
		/// restored on interrupt when there is no asset.
		/// </summary>
		private MovePointInfo _original_point_info;

		private float _previous_time;

		/// <summary>
		/// Transforms being moved: spawned effects, or only the actor's transform when there is no
		/// asset. Entries nulled on exit or interrupt are skipped by OnUpdate.
		/// </summary>
		private readonly List<Transform> _entities = new List<Transform>();

		private List<MoveClipPointInfo> _source_point_infos = new List<MoveClipPointInfo>();

		private List<MoveClipPointInfo> _destination_point_infos = new List<MoveClipPointInfo>();

		// 源点和终点的对应数组
		private List<IndexPaire> _move_index_paires = new List<IndexPaire>();

		/// <summary>
		/// Scratch list refilled by _GetActorList before each spot lookup.
		/// </summary>
		private List<Actor> _temp_actor_list = new List<Actor>();

		private readonly List<GameObject> _effects = new List<GameObject>();

		public MovePlayClip(TakePlay take_play, TakePlayTrack track, MoveClipData data) : base(take_play, track, data)
		{
		}

		[NotNull]
		private MoveClipData _data
		{
			get { return (MoveClipData)ClipData; }
		}

		public override float Length
		{
			get { return _data.Length; }
		}

		public override float StartTime
		{
			get { return _data.StartTime; }
		}

		public string ClipName
		{
			get { return _data.ClipName; }
		}

		public bool Attach
		{
			get { return _data.Attach; }
		}

		public bool IsNeedOffsetMovePoint
		{
			get { return _data.IsNeedOffsetMovePoint; }
		}

		public bool Move
		{
			get { return _data.Move; }
		}

		public BattleTargetType SourceType
		{
			get { return _data.SourceType; }
		}

		public BattleTargetSide SourceSide
		{
			get { return _data.SourceSide; }
		}

		public string SourcePosString
		{
			get { return _data.SourcePosString; }
		}

		public bool SourceSelfOnly
		{
			get { return _data.SourceOnlySelf; }
		}

		public Vector3 SourcePosOffest
		{
			get { return _data.SourcePositionOffset; }
		}

		public Vector3 SourceRotOffest
		{
			get { return _data.SourceRotationOffset; }
		}

		public Vector3 SourcePositionRandom
		{
			get
			{
				// Random spread is reported as zero whenever no asset is set;
				// DestinationPositionRandom does the same.
				if (Asset == null)
				{
					return Vector3.zero;
				}
				return _data.SourcePositionRandom;
			}
		}

		public BattleTargetType DestinationType
		{
			get { return _data.DestinationType; }
		}

		public BattleTargetSide DestinationSide
		{
			get { return _data.DestinationSide; }
		}

		public string DestinationPosString
		{
			get { return _data.DestinationPosString; }
		}

		public bool DestinationSelfOnly
		{
			get { return _data.DestinationOnlySelf; }
		}

		public Vector3 DestinationPosOffest
		{
			get { return _data.DestinationPositionOffset; }
		}

		public Vector3 DestinationRotOffest
		{
			get { return _data.DestinationRotationOffset; }
		}

		public Vector3 DestinationPositionRandom
		{
			get
			{
				if (Asset == null)
				{
					return Vector3.zero;
				}
				return _data.DestinationPositionRandom;
			}
		}

		public AnimatedData_Float PositionXCurve
		{
			get { return _data.PositionXCurve; }
		}

		public AnimatedData_Float PositionYCurve
		{
			get { return _data.PositionYCurve; }
		}

		public AnimatedData_Float PositionZCurve
		{
			get { return _data.PositionZCurve; }
		}

		public AnimatedData_Float SpeedCurve
		{
			get { return _data.SpeedCurve; }
		}

		public GameObject Asset
		{
			get { return _data.Asset; }
		}

		public bool HoldInMove
		{
			get { return _data.HoldInMove; }
		}

		public bool ApplyToAll
		{
			get { return _data.ApplyToAllTargets; }
		}

		public List<Transform> Entities
		{
			get { return _entities; }
		}

		public List<MoveClipPointInfo> SourcesPoints
		{
			get { return _source_point_infos; }
		}

		public List<MoveClipPointInfo> DestinationPoints
		{
			get { return _destination_point_infos; }
		}

		protected virtual Transform _CreateEffect()
		{
			var go = UnityEngine.Object.Instantiate(_data.Asset);

			go.transform.SetParent(_data.ForBalckScreen ? take_play.Black_Screen_Effect_Root : take_play.Effect_Root, false);
			AddComponent(go.GetComponentsInChildren<Animator>(true));
			AddComponent(go.GetComponentsInChildren<Animation>(true));
			AddComponent(go.GetComponentsInChildren<ParticleSystem>(true));
			_effects.Add(go);

			return go.transform;
		}

		public override void OnEnter()
		{
			base.OnEnter();

			_previous_time = 0;

			// Only logged; InitialEntity logs again for this case and creates no effects.
			if (Asset != null && !Attach)
			{
				Develop.LogError(":Instantiate must be attached to sth!");
			}


			// Captured before InitialPointInfo, whose non-attached branch uses it as the source
			// point; scale is fixed at one.
			_original_point_info = new MovePointInfo(Actor.transform.position, Actor.transform.rotation, Vector3.one);

			
			InitialPointInfo();

			InitialEntity();
		}

		/// <summary>
		/// Each entity moves only when Move is set, driven by the clip's PlayTime; entities nulled
		/// by exit or interrupt are skipped.
		/// </summary>
		protected override void OnUpdate()
		{
			if (_entities == null || _entities.Count == 0)
				return;


			for (int i = 0; i < _entities.Count; i++)
			{
				if (_entities[i] == null)
				{
					continue;
				}
				var move_index_paire = _move_index_paires[i];

				var from_content = _source_point_infos[move_index_paire.SourceIndex];

				if (Attach)
				{
					if (Move)
					{
						_Move(i, move_index_paire.SourceIndex, move_index_paire.DestinationIndex, PlayTime);    //ä»Žç‰¹æ•ˆæºç‚¹åˆ°ç›®æ ‡ç‚¹çš„ç§»åŠ¨
					}
				}
				else
				{
					if (Move)
					{
						_Move(i, move_index_paire.SourceIndex, move_index_paire.DestinationIndex, PlayTime);    //ä»Žç‰¹æ•ˆæºç‚¹åˆ°ç›®æ ‡ç‚¹çš„ç§»åŠ¨
					}
				}
			}


		}
		private void _DestroyEffect()
		{
			if(_data.Asset != null)
			{
				foreach (var effect in _effects)
				{
					if (effect)
					{
						UnityEngine.Object.Destroy(effect);
					}
				}
			}
		}
		public override void OnExit()
		{
			base.OnExit();
			
			// With an asset, entities are dropped and effects destroyed; without one, the Valid
			// flag that _Move raises each frame is cleared.
			if (Asset != null)
			{
				if (_entities != null)
				{
					for (int i = 0; i < _entities.Count; i++)
					{
						_entities[i] = null;
					}
				}
				_DestroyEffect();
			}
			else
			{
				take_play.ActorMoveInfo.Valid = false;
			}
		}

		public override void OnInterrupt()
		{
			base.OnInterrupt();
			if (Asset != null)
			{
				if (_entities != null)
				{
					for (int i = 0; i < _entities.Count; i++)
					{
						_entities[i] = null;
					}
				}

				_DestroyEffect();
			}
			else
			{
				// The actor's transform returns to its OnEnter position and rotation; scale is
				// left as it is.
				if (_entities != null && _entities.Count > 0)
				{
					_entities[0].position = _original_point_info.Position;
					_entities[0].rotation = _original_point_info.Rotation;
				}
			}
		}

		/// <summary>
		/// Attached clips take every spot found for the source settings, each with source offsets
		/// applied from its transform; unattached clips use the OnEnter pose. Destination points
		/// are cleared and rebuilt only when Move is set.
		/// </summary>
		protected void InitialPointInfo()
		{
			_source_point_infos.Clear();

			if (Attach)
			{
				_GetActorList(SourceSide, SourceSelfOnly);
				take_play.Actor.GetSpot(SourceType, SourceSide, _temp_actor_list, SourcePosString, !_data.SourceIgnoreRange,
								_source_point_infos, _data.IsNeedOffsetMovePoint);

				for (int i = 0; i < _source_point_infos.Count; i++)
				{
					MoveClipPointInfo new_info = new MoveClipPointInfo()
					{
						Transforms = _source_point_infos[i].Transforms,
						Actor = _source_point_infos[i].Actor,
						MovePoint = _ApplyMoveInfoOffset(_source_point_infos[i].Transforms, _data.SourcePositionOffset, _data.SourceRotationOffset, _source_point_infos[i].RealPositionOffset)
					};
					_source_point_infos[i] = new_info;
				}
			}
			else
			{
				MoveClipPointInfo new_info = new MoveClipPointInfo()
				{
					// è¿™é‡Œå¿…è¦çš„ä¿®æ”¹ï¼Œä»…attachçš„æ—¶å€™æ‰æœ‰source_point
					Transforms = take_play.Actor.transform,
					Actor = take_play.Actor,
					MovePoint = new MovePointInfo(_original_point_info.Position, _original_point_info.Rotation, Vector3.one)
				};
				_source_point_infos.Add(new_info);

			}

			if (Move)
			{
				_GetActorList(DestinationSide, DestinationSelfOnly);
				_destination_point_infos.Clear();

				take_play.Actor.GetSpot(DestinationType, DestinationSide, _temp_actor_list, DestinationPosString, !_data.DestinationIgnoreRange,
								_destination_point_infos, _data.IsNeedOffsetMovePoint);
				for (int i = 0; i < _destination_point_infos.Count; i++)
				{
					MoveClipPointInfo new_info = new MoveClipPointInfo()
					{
						Transforms = _destination_point_infos[i].Transforms,
						Actor = _destination_point_infos[i].Actor,
					};
					// When the actor itself moves to a battle actor, the target actor computes the
					// end point from the mover's current pose; other cases use the destination
					// transform with offsets. Effect moves are refined later, in InitialEntity and
					// each _Move.
					if (Asset == null && DestinationType == BattleTargetType.BattleActor)
					{
						if (_destination_point_infos[i].Actor != null)
						{
							new_info.MovePoint = _destination_point_infos[i].Actor.GetDestinationMovePoint(new MovePointInfo(take_play.Actor.transform.position, take_play.Actor.transform.rotation, Vector3.one), TakeUtility.ApplyMoveInfoOffset(new_info, _data.DestinationPositionOffset, _data.DestinationRotationOffset, new_info.RealPositionOffset), _data.IsNeedOffsetMovePoint);
						}
						else
						{
							new_info.MovePoint = _ApplyMoveInfoOffset(_destination_point_infos[i].Transforms, _data.DestinationPositionOffset, _data.DestinationRotationOffset, _destination_point_infos[i].RealPositionOffset);
						}

					}
					else
					{
						new_info.MovePoint = _ApplyMoveInfoOffset(_destination_point_infos[i].Transforms, _data.DestinationPositionOffset, _data.DestinationRotationOffset, _destination_point_infos[i].RealPositionOffset);
					}
					_destination_point_infos[i] = new_info;
				}
			}
		}

		/// <summary>
		/// Builds pairs, then one entity per pair. With an asset and Attach the pairing depends on
		/// Move and ApplyToAll; without an asset the actor is the only entity.
		/// </summary>
		protected void InitialEntity()
		{
			_move_index_paires.Clear();
			_entities.Clear();
			if (Asset != null)
			{
				if (!Attach)
				{
					Debug.LogError(ClipName + "asset must have an attach point!");
				}
				else
				{
					if (!_IsPointValid())
						return;
					//ä¸ºæ¯ä¸ªæºç‚¹å»ºä¸€ä¸ªç‰¹æ•ˆ
					int count = _source_point_infos.Count;
					if (Move)
					{
						if (ApplyToAll)
						{
							//éœ€è¦å°†æºç‚¹å’Œç»ˆç‚¹ä¸€ä¸€é…å¯¹
							count = _source_point_infos.Count * _destination_point_infos.Count;
							// Every source with every destination: S=2 and D=3 give 6 pairs, and
							// i=4 maps to source (4/3)%2=1 and destination 4%3=1.
							for (int i = 0; i < count; i++)
							{
								_move_index_paires.Add(_CreateIndexPair(((i / _destination_point_infos.Count) % _source_point_infos.Count), (i % _destination_point_infos.Count)));
							}
						}
						else
						{
							//éœ€è¦å°†æºç‚¹å’Œç»ˆç‚¹ä¸€ä¸€é…å¯¹ï¼Œä½¿ç”¨ä¸‹æ ‡å¾ªçŽ¯ä»Žå¤´å–ï¼Œä¿è¯ä¸ä¼šå‡ºçŽ°ä¸¤å¯¹æºç‚¹G1åˆ°ç›®æ ‡G3 G4
							count = Mathf.Max(_source_point_infos.Count, _destination_point_infos.Count);
							// Indices wrap around the shorter list: S=1, D=3 gives (0,0), (0,1),
							// (0,2); S=3, D=2 gives (0,0), (1,1), (2,0).
							for (int i = 0; i < count; i++)
							{
								_move_index_paires.Add(_CreateIndexPair((i % _source_point_infos.Count), (i % _destination_point_infos.Count)));
							}
						}
					}
					else
					{
						//ä¸éœ€è¦å°†æºç‚¹å’Œç»ˆç‚¹é…å¯¹
						for (int i = 0; i < count; i++)
						{
							// No destination: one pair per source, with destination index -1.
							_move_index_paires.Add(_CreateIndexPair(i, -1));
						}
					}

					_effects.Clear();
					// One effect per pair, spawned in pair order.
					for (int i = 0; i < count; i++)
					{
						var trans = _CreateEffect();
						if (trans != null)
						{
							_entities.Add(trans);
							var source_index = _move_index_paires[i].SourceIndex;
							var surce_point = _source_point_infos[source_index];
							// Source pose is recomputed from the source transform with the same
							// offsets InitialPointInfo used.
							MovePointInfo new_point_info = _ApplyMoveInfoOffset(surce_point.Transforms, SourcePosOffest, SourceRotOffest, surce_point.RealPositionOffset);

							//ä¸€å¼€å§‹å°±ç¡®å®šäº†ç‰¹æ•ˆçš„ç¼©æ”¾å€¼
							var axis_handler = trans.GetComponent<TakeEffectTransformer>();
							if (axis_handler != null)
							{
								var dest_index = _move_index_paires[i].DestinationIndex;
								if (source_index >= 0 && source_index < _source_point_infos.Count &&
									dest_index >= 0 && dest_index < _destination_point_infos.Count)
								{
									// dest_point is a struct copy, so the refined MovePoint only
									// feeds this rescale and is not written back to
									// _destination_point_infos.
									var dest_point = _destination_point_infos[dest_index];
									if (dest_point.Actor != null)
                                    {
                                        if (DestinationType == BattleTargetType.BattleActor)
                                        {
											dest_point.MovePoint = dest_point.Actor.GetDestinationMovePoint(new_point_info, _ApplyMoveInfoOffset(dest_point.Transforms, DestinationPosOffest, DestinationRotOffest, dest_point.RealPositionOffset), _data.IsNeedOffsetMovePoint);
										}
                                    }
									axis_handler.RescaleAndRelocate(new_point_info.Position, dest_point.GetPosition());
								}
							}

							_entities[i].position = new_point_info.Position;
							_entities[i].rotation = new_point_info.Rotation;
						}
					}
				}
			}
			else
			{
				if (!_IsPointValid())
					return;
				// The actor's transform is the sole entity, paired with destination 0 when moving
				// and -1 otherwise.
				_entities.Add(Actor.transform);
				_move_index_paires.Add(_CreateIndexPair(0, Move ? 0 : -1));
			}
		}

		/// <summary>
		/// HoldInMove pins time at zero, keeping the entity at the source point. For battle-actor
		/// destinations the target is re-queried on every call, on a local copy, so a moving target
		/// is followed.
		/// </summary>
		protected void _Move(int entity_index, int source_index, int dest_index, float time)
		{
			if (HoldInMove)
			{
				time = 0f;
			}

			var destination_point_info = _destination_point_infos[dest_index];
			var source_point_info = _source_point_infos[source_index];

			if (destination_point_info.Actor != null && DestinationType == BattleTargetType.BattleActor)
			{
				destination_point_info.MovePoint = destination_point_info.Actor.GetDestinationMovePoint(source_point_info.MovePoint, _ApplyMoveInfoOffset(destination_point_info.Transforms, DestinationPosOffest, DestinationRotOffest, destination_point_info.RealPositionOffset), _data.IsNeedOffsetMovePoint);
			}

			Vector3 new_position = _entities[entity_index].position;
			new_position = _GetPosition(source_point_info.GetPosition(), destination_point_info.GetPosition(), time, entity_index);
			if (Asset == null)
			{
				// Pose and clip weight are written to take_play.ActorMoveInfo and marked Valid;
				// the actor's transform is not touched here.
				take_play.ActorMoveInfo.Weight = GetClipWeight(time);
				take_play.ActorMoveInfo.MoveInfo.Position = new_position;
				// Rotation slerps by time/Length; a zero Length jumps straight to the destination
				// rotation, avoiding a division by zero.
				take_play.ActorMoveInfo.MoveInfo.Rotation = Mathf.Approximately(Length, 0) ? destination_point_info.GetRotation() : Quaternion.Slerp(source_point_info.GetRotation(), destination_point_info.GetRotation(), time / Length);
				take_play.ActorMoveInfo.MoveInfo.Scale = Vector3.one;
				take_play.ActorMoveInfo.Valid = true;
			}
			else
			{
				// Effects are placed at the computed position and face along the
				// source-to-destination line.
				_entities[entity_index].position = new_position;
				_entities[entity_index].forward = destination_point_info.GetPosition() - source_point_info.GetPosition();
			}
		}

		/// <summary>
		/// Uniform offset within plus or minus each component, e.g. (1,0,2) gives x in [-1,1], y 0
		/// and z in [-2,2].
		/// </summary>
		private Vector3 _CalculateRandomOffset(Vector3 random_vector)
		{
			return new Vector3(UnityEngine.Random.Range(-random_vector.x, random_vector.x),
			                   UnityEngine.Random.Range(-random_vector.y, random_vector.y),
			                   UnityEngine.Random.Range(-random_vector.z, random_vector.z));
		}

		/// <summary>
		/// Hostile takes all hostile targets; Friendly puts the acting actor first and adds
		/// friendly targets unless self_only; any other side leaves the list empty.
		/// </summary>
		private void _GetActorList(BattleTargetSide side, bool self_only)
		{
			_temp_actor_list.Clear();
			switch (side)
			{
				case BattleTargetSide.Hostile:
					_temp_actor_list.AddRange(take_play.HostileTargets);
					break;
				case BattleTargetSide.Friendly:
					_temp_actor_list.Add(take_play.Actor);
					if (!self_only)
					{
						_temp_actor_list.AddRange(take_play.FriendlyTargets);
					}
					break;
			}
		}

		/// <summary>
		/// The position offset is in the transform's local space, so it turns and scales with it,
		/// then the world-space real_pos_offset is added; offset (0,0,1) on a unit-scale transform
		/// at the origin facing +X gives (1,0,0). A null transform logs and returns the default
		/// point, with an all-zero quaternion.
		/// </summary>
		private MovePointInfo _ApplyMoveInfoOffset(Transform trans, Vector3 position_offset, Vector3 rotation_offset, Vector3 real_pos_offset)
		{
			if (trans == null)
			{
				Debug.LogError(ClipName + "no trans!");
				return new MovePointInfo();
			}

			return new MovePointInfo
			{
				Position = trans.localToWorldMatrix.MultiplyPoint3x4(position_offset) + real_pos_offset,
				Rotation = trans.rotation * Quaternion.Euler(rotation_offset),
			};
		}

		/// <summary>
		/// MoveDirection is fixed at creation, from source to destination; a di of -1 leaves it
		/// zero. Both point lists must already be filled.
		/// </summary>
		private IndexPaire _CreateIndexPair(int si, int di)
		{
			var new_paire = new IndexPaire(si, di);
			if (di >= 0)
			{
				new_paire.MoveDirection = _destination_point_infos[new_paire.DestinationIndex].GetPosition() - _source_point_infos[new_paire.SourceIndex].GetPosition();
			}
			return new_paire;
		}

		/// <summary>
		/// Attach needs at least one source and Move at least one destination; each failure is
		/// logged.
		/// </summary>
		private bool _IsPointValid()
		{
			if (Attach)
			{
				if (_source_point_infos == null || _source_point_infos.Count == 0)
				{
					Debug.LogError("Attach but no attach point!");
					return false;
				}
			}

			if (Move)
			{
				if (_destination_point_infos == null || _destination_point_infos.Count == 0)
				{
					Debug.LogError("Move but no Move point!");
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// The speed curve rescales time: with Length 2, time 1 and a speed value of 1.5, real_time
		/// is 1.5 and the lerp factor 0.75. A zero Length returns the destination.
		/// </summary>
		private Vector3 _GetPosition(Vector3 from, Vector3 to, float time, int entity_index)
		{
			var real_time = time;
			if (SpeedCurve != null && SpeedCurve.HasValue())
			{
				var speed = SpeedCurve.GetEvalValue(time);
				real_time *= speed;
			}
			var new_position = Mathf.Approximately(Length, 0) ? to : Vector3.Lerp(from, to, real_time / Length);

			bool pos_has_curve = false;
			float curve_pos_x = 0;
			// Position curves are sampled at the rescaled time and only count when at least one of
			// them has keys.
			if (PositionXCurve != null && PositionXCurve.HasValue())
			{
				curve_pos_x = PositionXCurve.GetEvalValue(real_time);
				pos_has_curve = true;
			}

			float curve_pos_y = 0;
			if (PositionYCurve != null && PositionYCurve.HasValue())
			{
				curve_pos_y = PositionYCurve.GetEvalValue(real_time);
				pos_has_curve = true;
			}

			float curve_pos_z = 0;
			if (PositionZCurve != null && PositionZCurve.HasValue())
			{
				curve_pos_z = PositionZCurve.GetEvalValue(real_time);
				pos_has_curve = true;
			}

			if (pos_has_curve)
			{
				// The rotation keeps world forward and turns its up axis toward MoveDirection, so
				// the X-curve value on local Y runs along the move direction projected off the
				// forward axis; Y and Z curve values go negated onto the right and forward axes.
				Vector3 new_delta_position = new Vector3(-curve_pos_y, curve_pos_x, -curve_pos_z);
				new_delta_position = Quaternion.LookRotation(Vector3.forward, _move_index_paires[entity_index].MoveDirection) * new_delta_position;
				// (forward,leftright,updown)*new_delta_position;
				new_position += new_delta_position;

			}

			_previous_time = real_time;
			return new_position;
		}


		/// <summary>
		/// Pairs a source index with a destination index, -1 meaning no destination; MoveDirection
		/// orients the curve offsets.
		/// </summary>
		private struct IndexPaire
		{
			public readonly int SourceIndex;
			public readonly int DestinationIndex;
			public Vector3 MoveDirection;
			public IndexPaire(int si, int di)
			{
				SourceIndex = si;
				DestinationIndex = di;
				MoveDirection = Vector3.zero;
			}
		}
	}
}
