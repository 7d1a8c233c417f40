/*
 * Drives a character object: direct placement and rotation, a one-shot action run on the next
 * frame, an optional mount that the visible model is reparented onto, mapping of input speed to
 * move or idle animation, and pathfinding through a static delegate. GoTo empties the shared _path
 * list and hands it to OnFindPathCall to fill. When that finishes, the path goes to the begin-move
 * callback and then to PlayController.Moveto if this object is one. EasyTouchInput is a single
 * shared holder for the joystick vector, and setting a non-negligible vector raises a
 * stop-operation event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
	/// <summary>
	/// 角色的控制
	/// </summary>
	public class BasePersonController : BaseAnimatorController
	{
		/// <summary>
		/// Update runs it at most once and then clears it. OnEnable and OnDisable also clear it, so
		/// handlers added before enabling are dropped.
		/// </summary>
		public Action OnTriggerEventOnce;

		/// <summary>
		/// 查找两点之间路径
		/// </summary>
		public static Action<Vector3, Vector3, List<Vector3>, Action> OnFindPathCall;

		[NonSerialized]
		public Transform mainPlayer;



		/// <summary>
		/// 内存坐骑
		/// </summary>
		[NonSerialized]
		private GameObject _mount_obj;

		private Transform _mount_point;

		protected Action pathfindingcallback;

		/// <summary>
		/// 加速状态角色运动速度
		/// </summary>
		protected float runFixSpeed = 2f;

		[NonSerialized]
		public List<Vector3> _path = new List<Vector3>(16);

		private MountAnimationController _mount_controller = new MountAnimationController();

		protected float _walk_speed = 0.5f;

		public float fixSpeed = 1f;

		private List<Vector3> can_reachable_path = new List<Vector3>();
		
		public BasePersonController() { }

		protected virtual void Awake() { }

        /// <summary>
        /// 初始化控制器
        /// </summary>
        /// <param name="main_player"></param>
        public virtual void Init(Transform main_player)
		{
			mainPlayer = main_player;
			if (mainPlayer != null)
			{
				// Without a main_player, the animator keeps whatever Animator it already had.
				animator.SetAnimator(mainPlayer.GetComponent<Animator>());
			}
		}

		public void SetSpeedValue(float set_speed)
		{
			runFixSpeed = set_speed;
		}



		public virtual void OnEnable()
		{
			animator.ResetAnimator();
			OnTriggerEventOnce = null;
		}

        public virtual void OnDisable()
		{
			pathfindingcallback = null;
			OnTriggerEventOnce = null;
		}

		public void Update()
		{
			if (OnTriggerEventOnce != null)
			{
				OnTriggerEventOnce();
				OnTriggerEventOnce = null;
			}
		}

        /// <summary>
        /// 直接设置角色的位置,不改变朝向
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public virtual void SetDirectlyPos(int x, int y)
		{
			// Grid x and y map to world x and z on the ground plane, so (3, 5) becomes (3, 0, 5).
			Vector3 pos = new Vector3(x, 0, y);
			SetDirectlyPos(pos);
		}

		public virtual void SetDirectlyDir(float angle)
		{
			// The angle is a yaw in degrees around the y axis.
			Vector3 dir = new Vector3(0, angle, 0);
			SetDirectlyDir(dir);
		}

		public virtual void SetDirectlyPos(Vector3 pos)
		{
			transform.position = pos;
		}

		public virtual void SetDirectlyDir(Vector3 dir)
		{
			transform.eulerAngles = dir;
		}

		public virtual void Moveto(MoveData move_data)
		{

		}

		public virtual void Dirto(Vector3 move)
		{

		}

		public virtual void Dirto(Quaternion move)
		{

		}

		public void LoadMount(bool is_ride, string mount_path = "")
		{
			if (is_ride)
			{
				if (mount_path == null || mount_path == string.Empty)
				{
					Develop.LogError("The Mount Sources is NULL in BasePersonController");
					return;
				}
			}
			// The mount is instantiated only once. A later call with a different mount_path reuses
			// the first mount, and a call with is_ride false before any mount exists loads
			// mount_path only when it is not empty.
			if (_mount_obj == null && !string.IsNullOrEmpty(mount_path))
			{

				var asset = AssetManager.LoadSync(mount_path);
				_mount_obj = GameObject.Instantiate(asset, gameObject.transform, false) as GameObject;
				_mount_controller.SetAnimator(_mount_obj.GetComponent<Animator>());
				animator.SetMountAnimator(_mount_controller);
				_mount_obj.transform.parent = gameObject.transform;

			}
			animator.SetIsRide(is_ride);
			if (_mount_obj != null)
				_mount_obj.SetActive(is_ride);

			ChangeTransformByMount(is_ride);
		}

		public void ChangeTransformByMount(bool is_ride)
		{
			if (_mount_obj && is_ride)
			{
				if (_mount_point == null)
				{
					// The "Role-P" child is looked up once and then cached for later rides.
					_mount_point = BattleHelper.FindInChild(_mount_obj.transform, "Role-P");
				}
				// mainPlayer must already be set by Init, because both branches reparent it with a
				// zero local offset.
				mainPlayer.transform.parent = _mount_point;
				mainPlayer.transform.localPosition = Vector3.zero;
			}
			else
			{
				mainPlayer.transform.parent = gameObject.transform;
				mainPlayer.transform.localPosition = Vector3.zero;
			}

		}
		protected virtual void SetSpeed(float speed_x, float speed_y)
		{
			// The larger axis magnitude is bucketed. With the defaults 0.5 and 1, an input of 0.7
			// gives 1 (moving), 0.3 gives 0.49 (moving), and 0 gives idle.
			float speed = Mathf.Max(Mathf.Abs(speed_x), Mathf.Abs(speed_y));

			if (speed > (_walk_speed * fixSpeed))
			{
				speed = 1f;
			}
			else if (speed < 0.00001f)
			{
				speed = 0f;
			}
			else
			{
				// If _walk_speed were below 0.02, this bucket would fall under the 0.01 check and
				// play idle.
				speed = (_walk_speed - 0.01f);
			}
			if (speed >= 0.01f)
			{
				animator.SetMoving();
			}
			else
			{
				animator.SetIdle();
			}


		}

		public void Dispose()
		{
			if (gameObject != null)
			{
				Destroy(gameObject);
			}
		}

		public void GoTo(Vector3 position, Action callback = null, Action<List<Vector3>> begin_move_call_back = null)
		{

			pathfindingcallback = callback;
			// Only the target is flattened to y = 0; the start is the current position as it is.
			position.y = 0;
			// The same list instance is filled by the pathfinder and returned by GetPath, so
			// earlier holders see it change.
			_path.Clear();
			// With no pathfinder registered, nothing moves and callback is stored but never run.
			if (BasePersonController.OnFindPathCall != null)
			{
				BasePersonController.OnFindPathCall(base.transform.position, position, this._path, delegate
				{
					if (begin_move_call_back != null)
					{
						begin_move_call_back(this._path);
					}
					this.TrueGoTo();
				});
			}
		}

		private void TrueGoTo()
		{
			// Only a PlayController actually follows the path; other subclasses just keep it.
			var pc = this as PlayController;
			if (pc != null)
				pc.Moveto(_path);
		}

		protected virtual void OnDrawGizmos()
		{
			var color1 = Gizmos.color;
			Gizmos.color = Color.red;
			// Each path point is drawn as a red sphere of radius 0.5 in the editor.
			foreach (var item in _path)
				Gizmos.DrawSphere(item, 0.5f);
		}
		public void TriggerEndOpen()
		{
			OnTriggerEventOnce += animator.EndOpen;
		}

		public List<Vector3> GetPath()
		{
			return _path;
		}
	}
    public class EasyTouchInput
    {
		public static readonly EasyTouchInput Instance = new EasyTouchInput();

		private EasyTouchInput() { }

		private Vector2 input;

		public Vector2 Input
		{ 
			get{ return input; }
			set
			{
				input = value;
				// Magnitudes at or below 0.01 count as no input and raise no event.
				if(input.magnitude > 0.01f)
                {

					if (TriggerEventManager_Temp.OnCallStopOperation != null)
						TriggerEventManager_Temp.OnCallStopOperation();
				}
			}
		}
		public void Clear()
        {
			// This goes through the setter, but a zero vector stays under the threshold, so no
			// stop event fires.
			Input = Vector2.zero;
        }
    }
}
