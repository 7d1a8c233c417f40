/*
 * Manages UI screens at runtime. AutoInitialize builds a persistent root with a main canvas, one
 * sorted sub canvas per UIDepth, and a separate effect background canvas and camera. Screens are
 * described by UIInfo records and keyed by them in two maps, one for loaded visible screens and
 * one for loaded hidden ones, so a hidden screen is reactivated rather than reloaded. PushShow and
 * PopShow give back navigation over a linked list used as a stack of previous screens. The
 * Is_Clicked_Change_Btn lock and the fade flag guard them so that one switch cannot start during
 * another. Tip screens toggle separately through a remembered tip type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace Framework
{
	/// <summary>
	/// UI定义类
	/// </summary>
	public class UIInfo
	{
		/// <summary>
		/// Factory for the screen's script object. _ShowUI calls it only on first load, and the
		/// result is reused until disposed.
		/// </summary>
		public readonly Func<IUIBase> CreateFixture;
		/// <summary>
		/// Asset path without extension; _ShowUI appends ".prefab".
		/// </summary>
		public readonly string Path;
		public readonly UIDepth Depth;
		/// <summary>
		/// When set, showing the screen turns on blur and the effect background, and hiding it
		/// turns them off again.
		/// </summary>
		public readonly bool IsBlurBottom;
		public readonly bool IsFadeIn;
		/// <summary>
		/// When this screen is the one being left in PushShow or PopShow, its exit animation plays
		/// and the next screen waits about 1.1 seconds.
		/// </summary>
		public readonly bool IsFadeOut;

		public UIInfo(Func<IUIBase> create_fixture, string path, UIDepth depth, bool is_blur_bottom, bool is_fade_in, bool is_fade_out)
		{
			CreateFixture = create_fixture;
			Path = path;
			Depth = depth;
			IsBlurBottom = is_blur_bottom;
			IsFadeIn = is_fade_in;
			IsFadeOut = is_fade_out;
		}

		/// <summary>
		/// Only ToString is overridden, so equality stays reference-based. The maps and the queue
		/// treat two UIInfo instances with the same Path as different screens.
		/// </summary>
		public override string ToString()
		{
			return Path;
		}
	}

	/// <summary>
	/// UI管理器
	/// </summary>
	public static class UIManager
	{
		/// <summary>
		/// Loaded screens that are shown. A definition sits in at most one of the two maps, and
		/// Hide and UnHide move entries between them. Dictionary.Add would throw on a duplicate.
		/// </summary>
		private static readonly Dictionary<UIInfo, IUIBase> _active_map = new Dictionary<UIInfo, IUIBase>();
		private static readonly Dictionary<UIInfo, IUIBase> _deactive_map = new Dictionary<UIInfo, IUIBase>();
		/// <summary>
		/// Resolves the ComponentFixture MonoBehaviour behind a script object. It is captured from
		/// ScriptSystem once, when the class is first used.
		/// </summary>
		private static readonly Func<object, ComponentFixture> _GetFixtureComponent = ScriptSystem.Instance.GetFixtureComponent;
		/// <summary>
		/// Back stack of previous screens. PushShow appends the current screen at the end, PopShow
		/// takes from the end, and trimming drops the oldest entries at the front.
		/// </summary>
		private static readonly LinkedList<UIInfo> _ui_queue = new LinkedList<UIInfo>();
		/// <summary>
		/// Filled by AutoInitialize with one sub canvas per depth from Bottom to Tips in creation
		/// order, followed by the effect background canvas.
		/// </summary>
		private static readonly List<GameObject> _sub_canvas_list = new List<GameObject>();
		/// <summary>
		/// Keys hidden by the last HideAll, kept so that UnHideAll restores the same set.
		/// </summary>
		private static readonly List<UIInfo> _to_hide_list = new List<UIInfo>();

		private static UIInfo[] _tip_defs;
		public static Button TipBackButton;
		/// <summary>
		/// Tip type currently open, or 0 when none is open.
		/// </summary>
		private static int _last_tip = 0;
		/// <summary>
		/// Screen treated as current. Show sets it when is_push_ui is true, and the next PushShow
		/// pushes it onto the queue.
		/// </summary>
		private static UIInfo _current_ui_type;
		/// <summary>
		/// Registers the definitions treated as tips; _CloseAllTips checks only these.
		/// </summary>
		public static void SetScriptObject(UIInfo[] tip_defs)
		{
			_tip_defs = tip_defs;
		}

		/// <summary>
		/// Rebinds the shared back button so that a click hides this tip and clears _last_tip,
		/// which lets the same tip type open again. Old listeners are removed, so only the latest
		/// tip is bound.
		/// </summary>
		public static void SetTipsCloseEvent(UIInfo ui_tips)
		{
			if (TipBackButton == null)
			{
				//UI需要时创建背景层，如果不需要背景层，就啥也不管;
				return;
			}
			TipBackButton.onClick.RemoveAllListeners();
			TipBackButton.onClick.AddListener(delegate()
			{
				Hide(ui_tips);
				_last_tip = 0;
			});
		}

		private static void _CloseAllTips()
		{
			if (_tip_defs == null)
			{
				return;
			}
			// Hides each registered tip that has an instance in the active map.
			foreach (var ui in _tip_defs.Where(ui => !(GetActiveUI(ui) == null)))
			{
				Hide(ui);
				var log = string.Format("关闭当前{0}提示", ui);
			}
		}

		[NotNull]
		public static GameObject RootNode { get; private set; }

		[NotNull]
		public static Camera MainCameraScript { get; private set; }

		[NotNull]
		public static Canvas Canvas { get; private set; }

		[NotNull]
		public static GameObject MainCanvas { get; private set; }

		/// <summary>
		/// 自动初始化
		/// </summary>
		public static void AutoInitialize()
		{
			RootNode = GameObject.Find("/UI") ?? new GameObject("UI");  //查找UI根节点，如果不存在就创建
			// Keeps the UI root and everything under it alive across scene loads.
			UnityEngine.Object.DontDestroyOnLoad(RootNode);
			{//UI系统的初始化，最先进行
				GameObject canvas_local = null;
				InitializeCanvas(ref canvas_local, RootNode);  //初始化UI Canvas
				MainCanvas = canvas_local;

				GameObject camera_local = null;
				MainCameraScript = InitializeCamera(ref camera_local, RootNode, MainCanvas, string.Empty);  //初始化UI 摄像机
				Canvas = MainCanvas.GetComponent<Canvas>();
				_main_camera = camera_local;
				// The instantiated camera does not render an overlay canvas, so the reference is
				// replaced by Camera.current.
				if (Canvas.renderMode == RenderMode.ScreenSpaceOverlay)  //当摄像机不绑定在UI Canvas上的时候
				{
					MainCameraScript = Camera.current;
				}
				//for循环加载分层画布（挂在UI Canvas下面的那层布局）
				var sub_canvas_assets = AssetManager.LoadSync("UI_prefab/Base/UISubCanvas.prefab", null, false, true);
				// Each depth gets a sorting layer named after it and an order equal to its numeric
				// value. If the prefab failed to load, every pass is skipped and the list stays
				// empty.
				for (UIDepth i = UIDepth.Bottom; i <= UIDepth.Tips; i++)  //加载模板
				{
					if (sub_canvas_assets == null)
					{
						continue;
					}
					var sub_canvase = UnityEngine.Object.Instantiate(sub_canvas_assets as GameObject, MainCanvas.transform, false);  //实例化子画布
					if (sub_canvase == null)
					{
						continue;
					}
					var sub_canvase_component = sub_canvase.GetComponent<Canvas>();
					if (sub_canvase_component != null)
					{
						//控制排序图层显示
						sub_canvase_component.overrideSorting = true;
						sub_canvase_component.sortingLayerName = i.ToString();
						sub_canvase_component.sortingOrder = (int)i;
					}
					sub_canvase.name = i.ToString();  //将画布重命名为界面名字
					_sub_canvas_list.Add(sub_canvase);  //放进画布列表里
				}
			}

			//为UI特效单独进行初始化
			UIEffectManager.Instance.Init();
			//和画布一样
			InitializeCanvas(ref UIEffectManager.Instance.bgCanvas, RootNode);  //加载模式做背景层级
			Canvas bgCanvas_canvas = UIEffectManager.Instance.bgCanvas.GetComponent<Canvas>();  //从背景画布上取出画布组件
			if (bgCanvas_canvas)
			{
				bgCanvas_canvas.sortingOrder = 10;  //优先级靠前
			}
			UIEffectManager.Instance.bgCanvas.name = UIDepth.TopBlurBottom.ToString();  //挂在名字；
			// Appended after the depth canvases, so it sits at the end of _sub_canvas_list.
			_sub_canvas_list.Add(UIEffectManager.Instance.bgCanvas);
			// The effect camera comes from its own prefab and is bound to the background canvas
			// through worldCamera.
			InitializeCamera(ref UIEffectManager.Instance.bgCamera, RootNode, UIEffectManager.Instance.bgCanvas, "UI_prefab/Base/UICameraEffBg"); //挂载背景摄像机
			// The effect camera starts off, through the same method that ShowEffBgImage uses.
			UIEffectManager.Instance._SetCameraActive(false);

			CloseScreenFade();  //屏幕淡入淡出关闭
		}
		/// <summary>
		/// Instantiates a camera prefab under root_entity and stores it in the caller's field
		/// through ref. If that field is already set it returns null and changes nothing, so the
		/// return value has meaning only on the first call. An empty path selects the default
		/// UICamera prefab; otherwise ".prefab" is appended. A given canvas has its worldCamera
		/// pointed at the new camera.
		/// </summary>
		public static Camera InitializeCamera(ref GameObject camera_entity, GameObject root_entity, GameObject canvas_entity, string path = "")
		{
			if (camera_entity != null)
			{
				return null;  //防止实例化多个
			}
			//把默认预制体（UI摄像机的）加载出来、
			var go = AssetManager.LoadSync(string.IsNullOrEmpty(path) ? "UI_prefab/Base/UICamera.prefab" : (path + ".prefab"), null, true, true);
			if (go == null)
			{
				Debug.LogError("UICamera not found!");
				return null;
			}
			camera_entity = (GameObject)UnityEngine.Object.Instantiate(go);
			if (camera_entity == null) 
			{
				Debug.LogError("UICamera can not be instantinate!");
				return null;
			}
			Camera camera_comp = camera_entity.GetComponent<Camera>();
			if (canvas_entity != null)
			{
				camera_entity.transform.SetParent(root_entity.transform);  //挂到根节点下
				var canvas_entity_comp = canvas_entity.GetComponent<Canvas>();
				if (canvas_entity_comp != null)
				{
					canvas_entity_comp.worldCamera = camera_comp;  //相当于把画布和摄像机绑定;
				}
			}
			else
			{
				camera_entity.transform.SetParent(root_entity.transform);  //挂到根节点下
			}
			return camera_comp;
		}
		/// <summary>
		/// Uses the same ref pattern as InitializeCamera and does nothing if the field is already
		/// set. Otherwise it instantiates the shared UICanvas prefab under root, or under RootNode
		/// when root is null.
		/// </summary>
		public static void InitializeCanvas(ref GameObject canvas_entity, GameObject root)
		{
			if (canvas_entity != null)
			{
				return;  //确保只初始化一次，不会浪费资源
			}
			//加载默认UI模板预制体（不包含子画布的）
			var go = AssetManager.LoadSync("UI_prefab/Base/UICanvas.prefab", null, false, true);  
			if (go == null)
			{
				Debug.LogError("UICanvas not found!");
				return;
			}
			canvas_entity = UnityEngine.Object.Instantiate(go) as GameObject;  //尝试实例化物体
			if (canvas_entity == null)
			{
				Debug.LogError("UICanvas cannot be instantinate!");
				return;
			}
			canvas_entity.transform.SetParent((root ?? RootNode).transform);  //设置画布的位置
		}
		/// <summary>
		/// Reparents a node under the sub canvas for its depth, using the depth's numeric value as
		/// the list index. Depths outside Bottom to Tips leave the node where it is.
		/// </summary>
		private static void _SetSubCanvas([NotNull] Transform ui_node, UIDepth depth)  //修改层级
		{
			//不在分层数组内都不要修改
			if (depth < UIDepth.Bottom || depth > UIDepth.Tips)
			{
				return;
			}
			int depth_index = (int)depth;
			if (_sub_canvas_list[depth_index] != null)  //如果调用入参正常，就做出修改
			{
				ui_node.SetParent(_sub_canvas_list[depth_index].transform);  //将分层节点挂到list储存的【UI节点】上
			}

		}

		/// <summary>
		/// 通过界面定义得到关联的子Canvas节点
		/// </summary>
		public static Transform GetSubCanvas(UIDepth depth)
		{
			// Before AutoInitialize has built the main canvas there is nothing to parent to, so it
			// returns null.
			if (MainCanvas == null || MainCanvas.gameObject == null)
			{
				return null;
			}
			Transform ret_value = MainCanvas.transform;  //初始化为主Canvas，防止未来新加的层级出现未知问题
			{//检查数组，如果找到，赋值为目标数组内的Canvas
				int depth_index = (int)depth;
				// The depth's numeric value is used directly as the list index.
				if (_sub_canvas_list[depth_index] != null)
				{
					ret_value = _sub_canvas_list[depth_index].transform;
				}
			}
			return ret_value;  //返回Canvas组件
		}

		/// <summary>
		/// _ShowUI calls this on every show, so the camera is on whenever a screen has just been
		/// shown.
		/// </summary>
		public static void SetUICameraActive(bool is_active = true)
		{
			if (_main_camera != null)
			{
				UnityUtility.SetActive(_main_camera, is_active);  //这个方法会检查是否重复打开
			}
		}
		/// <summary>
		/// 屏幕淡入
		/// </summary>
		public static void FadeIn()
		{
			if (_screen_fade != null)
			{
				_screen_fade.FadeIn();
			}
		}
		//获取正在打开的界面
		public static UIInfo[] GetCurrentActiveUIDef()
		{
			// Only objects active in the hierarchy count, so a screen under an inactive parent is
			// left out even though it is in the active map.
			var list = new List<UIInfo>();
			foreach (var item in _active_map)
			{
				var fixture = _GetFixtureComponent(item.Value);
				if (fixture.gameObject.activeInHierarchy)
				{
					list.Add(item.Key);
				}
			}
			return list.ToArray();
		}
		/// <summary>
		/// 获取当前UI定义
		/// </summary>
		public static UIInfo GetCurrentUIDef()
		{
			return _current_ui_type;
		}
		public static bool CheckContainUIDef(UIInfo def)
		{
			foreach (UIInfo item in _ui_queue)
			{
				if (item == def)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 获取队列末尾元素
		/// </summary>
		public static UIInfo GetQueueLast()
		{
			return _ui_queue.Count > 0 ? _ui_queue.Last.Value : null;
		}
		/// <summary>
		/// 插入一个UI定义到队列前
		/// </summary>
		public static void AddQueueFirst(UIInfo def)
		{
			_ui_queue.AddFirst(def);
		}
		/// <summary>
		/// 插入一个UI定义到队列后
		/// </summary>
		public static void AddQueueLast(UIInfo def)
		{
			_ui_queue.AddLast(def);
		}
		/// <summary>
		/// 遍历队列
		/// </summary>
		public static void PrintQueue()
		{
			foreach (var item in _ui_queue)
			{
			}
		}
		/// <summary>
		/// 弹出队尾元素
		/// </summary>
		public static UIInfo PopLast()
		{
			if (_ui_queue.Count > 0)
			{
				var ui = _ui_queue.Last.Value;
				_ui_queue.RemoveLast();
				return ui;
			}
			return null;
		}
		/// <summary>
		/// 显示界面
		/// </summary>
		/// <param name="script_fixture">UI切片</param>
		public static void Show(this IUIBase script_fixture)
		{
			// Activates the fixture object, releases the switch lock, then calls OnShow. Releasing
			// the lock here is what lets the next PushShow or PopShow run after a successful show.
			var fixture = _GetFixtureComponent(script_fixture);
			UnityUtility.SetActive(fixture.gameObject, true);
			Is_Clicked_Change_Btn = false;
			script_fixture.OnShow();
		}
		/// <summary>
		/// 隐藏界面
		/// </summary>
		/// <param name="script_fixture">UI切片</param>
		public static void Hide(this IUIBase script_fixture)
		{
			// OnHide runs while the object is still active, and coroutines running on the fixture
			// stop after it is deactivated.
			script_fixture.OnHide();
			var fixture = _GetFixtureComponent(script_fixture);
			var fixture_game_object = fixture.gameObject;
			if (fixture_game_object == null)
			{
				return;   //no UI,does not Hide;
			}
			else
			{
				UnityUtility.SetActive(fixture_game_object, false);
			}
			fixture.StopAllCoroutines();
		}
		/// <summary>
		/// 销毁界面组件
		/// </summary>
		public static void Dispose(this IUIBase script_fixture)
		{
			// Object.Destroy is deferred to the end of the frame, so the object still exists while
			// OnDispose runs.
			var fixture = _GetFixtureComponent(script_fixture);
			var go = fixture.gameObject;
			if (go != null)
			{
				UnityEngine.Object.Destroy(go);
			}
			script_fixture.OnDispose();
		}

		private static IEnumerator _UIBase_PlayEnter(IUIBase script_fixture)
		{
			// PlayEnter waits until the end of the frame in which the screen was shown.
			yield return new WaitForEndOfFrame();
			script_fixture.PlayEnter();
		}

		/// <summary>
		/// Switch lock. PushShow and PopShow set it; it is cleared when a screen is shown through
		/// the IUIBase Show extension, or when _ShowUI fails or receives null.
		/// </summary>
		public static bool Is_Clicked_Change_Btn; // 切换界面按钮是否被点
															//得到当前UI界面是否被点击 
		public static bool OnIsChangeUIBtnClick()
		{
			return Is_Clicked_Change_Btn;
		}

		/// <summary>
		/// Gets the script object from the active map, or from the hidden map (moving it back to
		/// active), or by loading the prefab under its depth's sub canvas, and then shows it. Every
		/// early return clears the switch lock, so a failed load does not block later navigation.
		/// </summary>
		private static void _ShowUI(UIInfo ui)
		{
			if (ui == null)
			{
				Is_Clicked_Change_Btn = false;
				return;
			}
			//得到UIInfo 信息
			IUIBase script_fixture;
			//创建UI
			ComponentFixture fixture;
			if (_active_map.TryGetValue(ui, out script_fixture))  //尝试在开启的字典（激活状态）中寻找目标UI
			{
				fixture = _GetFixtureComponent(script_fixture);  //找到就能找到组件
			}   //如果在失活队列找到，就把ui从失活队列移动到活跃队列
			else if (_deactive_map.TryGetValue(ui, out script_fixture))  //如果在未开启的字典中找到，说明UI有加载但被隐藏
			{
				_deactive_map.Remove(ui);
				_active_map.Add(ui, script_fixture);
				fixture = _GetFixtureComponent(script_fixture);
			}  //如果在字典中没有找到，说明资源还没有被加载，调用AssetManage接口
			else
			{
				var prefab = AssetManager.LoadSync(ui.Path + ".prefab", null, false, true);
				GameObject item = null;
				if (prefab != null)
				{//传入子画布作为父节点，这样就可以在不同的层级下加载不同的UI节点了
					item = UnityEngine.Object.Instantiate(prefab, GetSubCanvas(ui.Depth)) as GameObject;  //把UI资源实例化！
				}
				else
				{
					Develop.LogError(string.Format("path {0} not found!", ui.Path));
				}
				if (item == null)
				{
					Is_Clicked_Change_Btn = false;
					return;//can not create item;
				}
				// Reset after instantiation so the screen sits at the sub canvas origin with unit
				// scale, whatever the prefab stored.
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one;
				fixture = item.GetComponent<ComponentFixture>();  //取出UI组件
				if (fixture == null)
				{
					Develop.LogErrorF("load ui error, ui_item null {0}", new object[] { ui.Path });
					Is_Clicked_Change_Btn = false;
					return;
				}
				// The script object is created and bound only on first load; later shows reuse it
				// from the maps.
				script_fixture = ui.CreateFixture();   //创建UI
				ComponentFixtureLoader.LoadFixture(script_fixture, fixture);  //加载组件绑定
				script_fixture.Initialize();  //初始化UI（绿字Initialize）
				_active_map.Add(ui, script_fixture);  //加载完成后放进UI字典里面
			}
			if (script_fixture == null)
			{
				Is_Clicked_Change_Btn = false;
				return;
			}
			script_fixture.Show();  //将UI物体激活

			//开启协程 ，UI进入的时候做一些容器数据更新
			Norribex.Main.StartCoroutine(_UIBase_PlayEnter(script_fixture));
			fixture.transform.SetAsLastSibling();  //从窗口上调之上层级
			SetUICameraActive();
			if (_screen_fade != null && ui.IsFadeIn)
			{
				_screen_fade.FadeIn();
			}//开启模糊
			// Only turns blur on. Hide(UIInfo) turns it off for screens with IsBlurBottom.
			if (ui.IsBlurBottom)
			{
				BlurUI(ui.IsBlurBottom);
				UIEffectManager.Instance.ShowEffBgImage(ui.IsBlurBottom);  //黑色蒙版层
			}
		}
		/// <summary>
		/// 获得当前活跃ui实例
		/// </summary>
		public static IUIBase GetActiveUI(UIInfo ui)
		{
			if (ui == null)
			{
				return null;
			}
			IUIBase script_fixture;
			return _active_map.TryGetValue(ui, out script_fixture) ? script_fixture : null;   //TryGet是判断能否找到
		}
		/// <summary>
		/// 显示界面
		/// </summary>
		/// <param name="ui">UI定义</param>
		/// <param name="is_push_ui">是否压入UI界面</param>
		/// <param name="enter_param">UI 界面参数</param>
		public static void Show(UIInfo ui, bool is_push_ui = true, object enter_param = null)
		{
			// Closes any open tip and resets the tip toggle, then calls OnEnter with tip type 0.
			// With is_push_ui false the screen appears without becoming current, so PushShow will
			// not stack it.
			_CloseAllTips();
			_last_tip = 0;
			_ShowUI(ui);
			var script_ui = GetActiveUI(ui);
			if (script_ui != null)
			{
				script_ui.OnEnter(enter_param, 0);
			}
			if (is_push_ui)
			{
				_current_ui_type = ui;
			}
		}
		/// <summary>
		/// 显示带背景的UI 界面
		/// </summary>
		/// <param name="ui">UI定义</param>
		/// <param name="tip_type">提示类型</param>
		/// <param name="is_push_ui">是否压入UI界面</param>
		/// <param name="enter_param">UI 界面参数</param>
		public static void Show(UIInfo ui, int tip_type, bool is_push_ui = true, object enter_param = null)
		{
			// Toggle example: tip_type 3 opens the tip and stores 3. Calling again with 3 closes
			// all tips, resets to 0 and hides the back layer. Calling with 5 instead replaces the
			// open tip. A tip_type of 0 while nothing is open returns at once.
			_CloseAllTips();
			if (_last_tip == tip_type)
			{//当点击输入的地点时，如果和储存的地点属性相同，那么储存的地点属性归零
				_last_tip = 0;
				ScriptSystem.ShowTipsBackButton(false);
				return;
			}
			ScriptSystem.ShowTipsBackButton(true);  //有打开情况就开启空白层，用于关闭对话框
			_last_tip = tip_type;
			_ShowUI(ui);
			var script_ui = GetActiveUI(ui);
			if (script_ui != null)
			{
				script_ui.OnEnter(enter_param,tip_type);
			}
			if (is_push_ui)
			{
				_current_ui_type = ui;
			}
		}
		/// <summary>
		/// 隐藏界面
		/// </summary>
		/// <param name="ui">界面定义</param>
		public static void Hide(UIInfo ui)
		{
			if (ui == null)
			{
				return;
			}
			IUIBase script_fixture;
			// Only screens in the active map are hidden. The script object moves to the hidden
			// map, so the next show reuses it without reloading.
			if (!_active_map.TryGetValue(ui, out script_fixture))
			{
				return;
			}
			if (script_fixture != null)
			{//失活状态中，用【UIInfo】管理界面
				Hide(script_fixture);

				_active_map.Remove(ui);  //开启的界面抛出到未开启列表中
				_deactive_map.Add(ui, script_fixture);
			}
			UIInfo cur_ui = ui;
			// Hiding a screen that blurs what is below it turns the background layer off again.
			if (cur_ui.IsBlurBottom)
			{
				BlurUI(false);
				UIEffectManager.Instance.ShowEffBgImage(false);
			}
		}

		/// <summary>
		/// 重新显示曾经隐藏的界面
		/// </summary>
		/// <param name="ui">界面定义</param>
		public static void UnHide(UIInfo ui)
		{
			if (ui == null)
			{
				return;   //如果UI不存在
			}
			IUIBase script_fixture;
			if (!_deactive_map.TryGetValue(ui, out script_fixture))
			{
				return;  //如果UI不存在
			}
			//激活状态中，抛出到激活状态中
			if (script_fixture == null)
			{
				return;  //如果UI不存在
			}
			// Uses the IUIBase extension, so unlike _ShowUI there is no OnEnter, no enter
			// animation and no camera or fade handling.
			Show(script_fixture);
			_active_map.Add(ui, script_fixture);
			_deactive_map.Remove(ui);
		}

		/// <summary>
		/// 先播放动画再隐藏
		/// </summary>
		private static IEnumerator _FadeOutHide(UIInfo ui)
		{
			// Plays the exit animation, then waits a fixed 1.1 seconds of scaled time before
			// hiding. A screen not in the active map is left alone.
			if (ui == null)
			{
				yield break;
			}
			IUIBase uibase;
			if (!_active_map.TryGetValue(ui, out uibase))
			{
				yield break;
			}
			if (uibase != null)
			{
				uibase.PlayExit();
			}
			yield return new WaitForSeconds(1.1f);
			Hide(ui);

		}
		/// <summary>
		/// UI淡出
		/// </summary>
		public static void FadeOutUI()
		{
			if (_screen_fade != null)
			{
				_screen_fade.FadeOut();
			}
		}
		/// <summary>
		/// UI模糊
		/// </summary>
		/// <param name="is_blur"></param>
		public static void BlurUI(bool is_blur)
		{
		}
		/// <summary>
		/// 隐藏所有成功加载的UI
		/// </summary>
		public static void HideAll()
		{
			// Keys are copied first because Hide removes entries from _active_map, which cannot
			// change while it is being enumerated.
			_to_hide_list.Clear();
			foreach (var item in _active_map)
			{
				var info = item.Key;
				_to_hide_list.Add(info);
			}
			foreach (var ui in _to_hide_list)
			{
				Hide(ui);
			}
		}

		/// <summary>
		/// 重新显示曾经全部隐藏的界面
		/// </summary>
		public static void UnHideAll()
		{
			// UnHide's lookups skip entries already shown again or disposed.
			foreach (var ui in _to_hide_list)
			{
				UnHide(ui);
			}
		}
		/// <summary>
		/// 显示主界面
		/// </summary>
		public static void PushShow(UIInfo ui, bool is_push_ui = true, float change_ui_times = 0, object enter_param = null)
		{
			// Returns at once while another switch holds the lock. Otherwise the current screen
			// gets OnExit and is pushed unless a fade is already running. In that case
			// current_info stays null, nothing is hidden and ui is shown directly.
			UIInfo current_info = null;
			if (OnIsChangeUIBtnClick())
			{
				return;
			}
			Is_Clicked_Change_Btn = true;
			if (_current_ui_type != null)
			{
				IUIBase current_ui_base = GetActiveUI(_current_ui_type);  //获得UI
				if (current_ui_base != null)
				{
					current_ui_base.OnExit();  //修改UI状态
				}

				if (!_is_fade_animation)
				{
					_is_fade_animation = true;
					//遍历UI队列，将之前冗余的出栈
					if (_ui_queue.Count >= 10) //一次性调出超过10个UI
					{
						// Trims from the front so the stack holds at most 10 after the append
						// below. With 12 entries the loop runs for i = 12, 11, 10 and removes 3,
						// leaving 9; the push makes 10.
						for (int i = _ui_queue.Count; i >= _UI_QUE_SIZE; i--)  //执行清理操作
						{
							_ui_queue.RemoveFirst();
						} 
					}
					//把ui压进去
					_ui_queue.AddLast(_current_ui_type);
					current_info = _current_ui_type;
				}
			}
			if (current_info != null && current_info.IsFadeOut)  //如果上个UI需要淡出
			{//就调用协程UI切换
				Norribex.Main.StartCoroutine(_PushShowCor(current_info, ui, is_push_ui, enter_param));
			}
			else   //否则直接隐藏上个UI并打开新UI
			{
				// Hide(null) returns at once, so with no previous screen only the new one is
				// shown.
				Hide(current_info);
				Show(ui, is_push_ui, enter_param);
				_is_fade_animation = false;
			}
		}
		public static bool Is_Fade_Animation
		{
			get
			{
				return _is_fade_animation;
			}
			set
			{
				_is_fade_animation = value;
			}
		}
		/// <summary>
		/// Yielding the nested enumerator makes Unity finish _FadeOutHide, including its wait,
		/// before the next screen is shown, the fade flag is cleared and the callback runs.
		/// </summary>
		private static IEnumerator _PushShowCor(UIInfo hide_ui, UIInfo ui, bool is_push_ui = true, object enter_param = null, Action show_call_bak = null)
		{
			yield return _FadeOutHide(hide_ui);
			Show(ui, is_push_ui, enter_param);
			_is_fade_animation = false;  //关闭动画开关！
			if (show_call_bak != null)
			{
				show_call_bak();
			}
		}
		public static void CloseScreenFade()
		{
			if (_screen_fade != null)
			{
				_screen_fade.Close();
			}
		}
		/// <summary>
		/// 弹出当前队列栈的界面
		/// </summary>
		/// <returns>被弹出的UI</returns>
		public static UIInfo PopShow(object obj = null)
		{
			// Goes back one screen: it pops the target from the end of the stack, hides the
			// current screen (with the exit fade if IsFadeOut), shows the target as current, and
			// calls OnBack on the screen left behind. It returns the popped definition. With an
			// empty stack the target is null, OnBack is not called, _current_ui_type becomes null
			// and the lobby opens.
			if (OnIsChangeUIBtnClick())
			{
				return null;
			}
			Is_Clicked_Change_Btn = true;
			// 返回界面
			UIInfo ui = null;
			//这里是执行切换动画的，如果不执行，整个APK的回退按钮无法使用！
			_is_fade_animation = true;

			IUIBase current_ui_base = null;  //ui管理器中储存的UI切片
			UIInfo current_info = null;  //储存的UIInfo属性
			if (_ui_queue.Count > 0)
			{
				current_ui_base = GetActiveUI(_current_ui_type);  //得到UI
				current_info = _current_ui_type;
				ui = _ui_queue.Last.Value;   //得到队列的最后一个属性
				_ui_queue.RemoveLast();  //至此，双管理器的记录都处理了；
			}
			else  //没有查找到队列最后一个值
			{
				current_info = _current_ui_type;
			}   //判定
			if (current_info != null && current_info.IsFadeOut)
			{//当ui组件存在的情况下：  
				Norribex.Main.StartCoroutine(_PushShowCor(current_info, ui, true, obj, () =>
				{
					if (current_ui_base != null)
					{
						current_ui_base.OnBack();  //通知UI返回
					}
					if (ui == null)   //在这里处理返回主界面UI的重开；
					{
						Is_Clicked_Change_Btn = false;
						ScriptSystem.ShowUILobby();
					}
				}));  //执行换ui动画
			}
			else   //不需要淡出的情况，直接隐藏当前UI并显示弹出的UI
			{
				Hide(current_info);
				// Show with null only clears the lock; as on the fade path the lobby is then
				// reopened.
				Show(ui, true, obj);
				_is_fade_animation = false;
				if (current_ui_base != null)
				{
					current_ui_base.OnBack();  //通知UI返回
				}
				if (ui == null)
				{
					ScriptSystem.ShowUILobby();
				}
			}
			return ui;//返回被弹出的UI
		}
		/// <summary>
		/// 销毁当前全部界面
		/// </summary>
		/// 
		public static void DisposeAll()
		{
			// HideAll first moves every loaded screen into the hidden map, so disposing that map
			// destroys them all. After that, UnHideAll finds nothing to restore.
			HideAll();
			foreach (var item in _deactive_map)
			{
			}
			foreach (var item in _deactive_map)
			{
				if (item.Value != null)
				{
					Dispose(item.Value);
				}
			}
			_deactive_map.Clear();
			// Runs asynchronously and frees assets no longer referenced by the destroyed screens.
			Resources.UnloadUnusedAssets();
		}
		/// <summary>
		/// 销毁界面
		/// </summary>
		/// <param name="ui">界面定义</param>
		public static void Dispose(UIInfo ui)
		{
			// Checks the hidden map first, then the active map, and removes the definition from
			// whichever held it. The back stack and _current_ui_type keep any reference they hold.
			if (ui == null)
			{
				return;
			}
			IUIBase komponent_fixture;
			if (_deactive_map.TryGetValue(ui, out komponent_fixture) &&
				komponent_fixture != null)
			{
				Dispose(komponent_fixture);
				_deactive_map.Remove(ui);
			}
			else if (_active_map.TryGetValue(ui, out komponent_fixture) &&
					komponent_fixture != null)
			{
				Dispose(komponent_fixture);
				_active_map.Remove(ui);
			}
		}

		/// <summary>
		/// 根据界面定义清理队列
		/// </summary>
		/// <param name="ui_def">界面定义</param>
		public static void ClearByInfo(UIInfo ui_def)
		{
			// Drops the whole back stack and makes ui_def current. Clear passes null, so the next
			// PushShow pushes nothing.
			_ui_queue.Clear();
			_current_ui_type = ui_def;
		}

		/// <summary>
		/// 清理队列
		/// </summary>
		public static void Clear()
		{
			ClearByInfo(null);
		}

		#region 成员

		private static Func<UIInfo, bool> wd;
		private static ScreenFade _screen_fade;
		private static ScreenBlur _screen_blur;
		/// <summary>
		/// Trim threshold PushShow applies to _ui_queue.
		/// </summary>
		private const int _UI_QUE_SIZE = 10;   //ui管理器最大管理界面计数
		[NotNull] private static GameObject _main_camera;
		public const int UI_CAMERA_DEF_DEPTH = 10;
		/// <summary>
		/// True while PushShow or PopShow runs a switch; cleared when the switch completes.
		/// </summary>
		private static bool _is_fade_animation;
#endregion
	}
}
