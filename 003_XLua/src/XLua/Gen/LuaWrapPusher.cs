/*
 * Keeps static sets of System.Type values and answers whether a given type is in any of them, so
 * callers can tell listed types from unlisted ones. Contains checks the two public sets, then a
 * private runtime set, then a private exclusion set. CheckNeedAdd calls Contains and, on a miss,
 * records the type in the runtime set, so every later query for that type answers true. All of
 * this state is static and shared for as long as the program runs, and the runtime set only grows.
 * LuaByteArray wraps a Lua value held by reference through LuaBase, can push that value back onto
 * a Lua stack, and is itself one of the excluded types.
 */
using System;
using System.Collections.Generic;

namespace XLua.Gen
{
	/// <summary>
	/// Every member is static, so there is no instance to construct and one copy of each set is
	/// shared by all callers.
	/// </summary>
	public static class LuaGenList
	{	
		static readonly string _code_path = null;
		
		/// <summary>
		/// Public and mutable, so other code can add or remove types at run time, and Contains sees
		/// the change at once. Types repeated in the initializer, such as Vector3, Debug and
		/// GameObject, are stored once. The collection initializer calls HashSet.Add, which returns
		/// false for a value already present instead of throwing. The order of entries carries no
		/// meaning, since a HashSet keeps none.
		/// </summary>
		public static HashSet<System.Type> CustomList = new HashSet<System.Type>() {
			typeof(object),
			typeof(UnityEngine.Object),
			typeof(UnityEngine.Vector2),
			typeof(UnityEngine.Vector3),
			typeof(UnityEngine.Vector4),
			typeof(UnityEngine.Quaternion),
			typeof(UnityEngine.Color),
			typeof(UnityEngine.Ray),
			typeof(UnityEngine.Bounds),
			typeof(UnityEngine.Ray2D),
			typeof(UnityEngine.Time),
			typeof(UnityEngine.GameObject),
			typeof(UnityEngine.Component),
			typeof(UnityEngine.Behaviour),
			typeof(UnityEngine.Transform),
			typeof(UnityEngine.Resources),
			typeof(UnityEngine.TextAsset),
			typeof(UnityEngine.Keyframe),
			typeof(UnityEngine.AnimationCurve),
			typeof(UnityEngine.AnimationClip),
			typeof(UnityEngine.MonoBehaviour),
			typeof(UnityEngine.ParticleSystem),
			typeof(UnityEngine.SkinnedMeshRenderer),
			typeof(UnityEngine.Renderer),
			typeof(UnityEngine.Debug),
			typeof(UnityEngine.UI.Image),
			typeof(System.Xml.XmlDocument),
			typeof(System.Xml.XmlReaderSettings),
			typeof(UnityEngine.UI.DefaultControls.Resources),
			typeof(Framework.Patch),
			typeof(UnityEngine.RaycastHit),
			typeof(UnityEngine.AI.NavMeshObstacle),
			typeof(UnityEngine.SerializeField),
			typeof(UnityEngine.Serialization.FormerlySerializedAsAttribute),
			typeof(UnityEngine.HideInInspector),
			typeof(UnityEngine.RuntimeInitializeOnLoadMethodAttribute),
			typeof(UnityEngine.AddComponentMenu),
			typeof(UnityEngine.RangeAttribute),
			typeof(UnityEngine.MonoBehaviour),
			typeof(UnityEngine.Vector3),
			typeof(UnityEngine.Vector2),
			typeof(UnityEngine.Vector4),
			typeof(UnityEngine.Quaternion),
			typeof(UnityEngine.Color),
			typeof(UnityEngine.Color32),
			typeof(UnityEngine.Assertions.Assert),
			typeof(UnityEngine.Debug),
			typeof(UnityEngine.Object),
			typeof(UnityEngine.RuntimePlatform),
			typeof(UnityEngine.Application),
			typeof(UnityEngine.UIVertex),
			typeof(UnityEngine.UI.Text),
			typeof(UnityEngine.UI.ICanvasElement),
			typeof(UnityEngine.UI.IClippable),
			typeof(UnityEngine.UI.IMaskable),
			typeof(UnityEngine.UI.IMaterialModifier),
			typeof(UnityEngine.UI.ILayoutElement),
			typeof(UnityEngine.EventSystems.IPointerClickHandler),
			typeof(UnityEngine.EventSystems.IEventSystemHandler),
			typeof(UnityEngine.Rect),
			typeof(UnityEngine.RectTransformUtility),
			typeof(UnityEngine.ISerializationCallbackReceiver),
			typeof(UnityEngine.UI.Image),
			typeof(UnityEngine.UI.DefaultControls),
			typeof(UnityEngine.RectTransform),
			typeof(UnityEngine.Sprite),
			typeof(Google.FlatBuffers.ByteBuffer),
			typeof(UnityEngine.UI.Button),
			typeof(UnityEngine.GameObject),
			typeof(UnityEngine.Animator),
			typeof(UnityEngine.Mathf),
			typeof(UnityEngine.PlayerPrefs),
			typeof(DG.Tweening.Ease),
			typeof(UnityEngine.Time),
			typeof(UnityEngine.Input),
			typeof(UnityEngine.Canvas),
			typeof(UnityEngine.LayerMask),
			typeof(UnityEngine.WaitForSeconds),
			typeof(UnityEngine.SceneManagement.LoadSceneMode),
			typeof(UnityEngine.BoxCollider),
			typeof(UnityEngine.Gizmos),
			typeof(UnityEngine.Camera),
			typeof(UnityEngine.AI.NavMeshAgent),
			typeof(UnityEngine.AI.NavMeshHit),
			typeof(UnityEngine.AI.NavMesh),
			typeof(UnityEngine.AI.ObstacleAvoidanceType),
			typeof(UnityEngine.SceneManagement.SceneManager),
			typeof(UnityEngine.SceneManagement.Scene),
			typeof(UnityEngine.EventSystems.EventSystem),
			typeof(UnityEngine.RaycastHit),
			typeof(UnityEngine.WWW),
			typeof(UnityEngine.Renderer),
			typeof(UnityEngine.Random),
			typeof(Google.FlatBuffers.StringOffset),
			typeof(UnityEngine.WaitForEndOfFrame),
			typeof(UnityEngine.Animation),
			typeof(UnityEngine.Transform),
			typeof(UnityEngine.UI.ScrollRect),
			typeof(UnityEngine.TouchPhase),
			typeof(UnityEngine.QueryTriggerInteraction),
			typeof(UnityEngine.CharacterController),
			typeof(UnityEngine.MeshRenderer),
			typeof(UnityEngine.Collider),
			typeof(UnityEngine.SphereCollider),
			typeof(UnityEngine.Profiling.Profiler),
			typeof(UnityEngine.NetworkReachability),
			typeof(UnityEngine.RenderTexture),
			typeof(UnityEngine.CharacterInfo),
			typeof(System.Xml.XmlDocument),
			typeof(System.Xml.XmlReaderSettings),
			typeof(UnityEngine.TextAsset),
			typeof(System.Xml.XmlElement),
			typeof(UnityEngine.UI.RawImage),
			typeof(UnityEngine.UI.BaseMeshEffect),
			typeof(UnityEngine.UI.IMeshModifier),
			typeof(UnityEngine.UI.ToggleGroup),
			typeof(UnityEngine.UI.Toggle),
			typeof(UnityEngine.UI.InputField),
			typeof(UnityEngine.UI.Slider),
			typeof(UnityEngine.UI.ProceduralImage.ProceduralImage),
			typeof(UnityEngine.Keyframe),
			typeof(UnityEngine.UI.GridLayoutGroup),
			typeof(UnityEngine.ShaderVariantCollection),
			typeof(UnityEngine.UI.LayoutRebuilder),
			typeof(UnityEngine.Screen),
			typeof(UnityEngine.ColorUtility),
			typeof(UnityEngine.SkinnedMeshRenderer),
			typeof(UnityEngine.CombineInstance),
			typeof(UnityEngine.Mesh),
			typeof(UnityEngine.CapsuleCollider),
			typeof(UnityEngine.AnimationClip),
			typeof(UnityEngine.Space),
			typeof(UnityEngine.WaitUntil),
			typeof(Google.FlatBuffers.FlatBufferBuilder),
			typeof(UnityEngine.ParticleSystem),
			typeof(UnityEngine.ParticleSystemScalingMode),
			typeof(UnityEngine.UI.VerticalLayoutGroup),
			typeof(UnityEngine.UI.ContentSizeFitter),
			typeof(UnityEngine.Shader),
			typeof(UnityEngine.AI.NavMeshObstacle),
			typeof(UnityEngine.AI.NavMeshObstacleShape),
			typeof(UnityEngine.QualitySettings),
			typeof(UnityEngine.RenderSettings),
			typeof(UnityEngine.FontStyle),
			typeof(UnityEngine.KeyCode),
			typeof(UnityEngine.UI.Dropdown),
			typeof(UnityEngine.SystemLanguage),
			typeof(UnityEngine.LineRenderer),
			typeof(UnityEngine.Bounds),
			typeof(UnityEngine.UI.HorizontalLayoutGroup),
			typeof(DG.Tweening.DOTween),
			typeof(UnityEngine.Material),
			typeof(UnityEngine.Resources),
			typeof(UnityEngine.AnimatorStateInfo),
			typeof(UnityEngine.WrapMode),
			typeof(Google.FlatBuffers.Table),
			typeof(XLuaExtensions),
			typeof(MelriLia.HttpUtils),
			typeof(UnityEngine.UI.Button.ButtonClickedEvent),
			typeof(UnityEngine.UI.Toggle.ToggleEvent),
			typeof(UnityEngine.AnimationState),
			typeof(GCloudUpdate.GCloudManager),
			typeof(Framework.ComponentFixture),
			typeof(Dalvivik.UILanguageText),
			typeof(UnityEngine.Events.UnityEvent),
			typeof(Framework.BeGray),
			typeof(UnityEngine.UI.ButtonToggle),
			typeof(Framework.CommonClickEffect),
			typeof(Framework.ButtonClickEffect),
			typeof(Framework.SoundSystem),
			typeof(Framework.EventTriggerListener),
			typeof(Framework.EventTriggerClick),
			typeof(UnityEngine.Video.VideoPlayer),
			typeof(UnityEngine.Coroutine),
			typeof(System.Activator),
			typeof(DG.Tweening.ShortcutExtensions),
			typeof(DG.Tweening.TweenSettingsExtensions),
			typeof(ComponentExtensions),			
		};
		
		/// <summary>
		/// Second public set, checked by Contains right after CustomList. A type listed here and
		/// also in CustomList, such as the HttpUtils type, is stored in both sets, and being in
		/// either makes Contains true. Entries are compared as exact Type objects, so a nested type
		/// must be listed on its own: listing ETCJoystick does not cover ETCJoystick.JoystickType,
		/// which has its own line.
		/// </summary>
		public static HashSet<System.Type> GenList = new HashSet<System.Type>() {
			typeof(Dalvivik.DungeonSceneDESC),
			typeof(Framework.GuildWarEffectConfig),
			typeof(SleekRender.SleekRenderSettings),
			typeof(Framework.PlayerAudioFunction),
			typeof(SleekRender.SleekRenderPostProcessInnerCity),
			typeof(SleekRender.SleekRenderPostProcess),
			typeof(XAsset.BundleAsset),
			typeof(Framework.LifeTreeCameraConfig),
			typeof(Framework.CameraMove),
			typeof(UnityEngine.Playables.PlayableDirector),
			typeof(UnityEngine.GUIUtility),
			typeof(Framework.CameraTranslateConfig),
			typeof(UnityEngine.UI.LayoutElement),
			typeof(Framework.AssetState),
			typeof(TMPro.TMP_InputField),
			typeof(TMPro.TMP_InputField.TextSelectionEvent),
			typeof(TMPro.TMP_InputField.SelectionEvent),
			typeof(TMPro.TMP_InputField.OnChangeEvent),
			typeof(TMPro.TMP_InputField.SubmitEvent),
			typeof(UnityEngine.EventSystems.BaseEventData),
			typeof(Dalvivik.BigWorld.RuntimeWorldData),
			typeof(Dalvivik.BigWorld.CameraInfo),
			typeof(Dalvivik.BigWorld.WorldData),
			typeof(zaltelix.MelriLiaManager),
			typeof(Dalvivik.DungeonTerrain.TerrainTypeData),
			typeof(Dalvivik.DungeonTerrain.TerrainRecordSetting),
			typeof(Dalvivik.DungeonTerrain.GridData),
			typeof(Dalvivik.DungeonTerrain.TerrainType),
			typeof(Dalvivik.DungeonTerrain.TerrainRecordData),
			typeof(Framework.UIBlur),
			typeof(global::BuglyAgent),
			typeof(MelriLia.HttpUtils),
			typeof(Framework.SDKFailType),
			typeof(Framework.SDKManager),
			typeof(GCloud.Dolphin.UpdateInitInfo),
			typeof(GCloud.Dolphin.UpdateInitType),
			typeof(GCloud.Dolphin.NewVersionInfo),
			typeof(GCloud.Dolphin.MessageBoxType),
			typeof(UnityEngine.Texture2D),
			typeof(UnityEngine.Texture2D.EXRFlags),
			typeof(UnityEngine.SleepTimeout),
			typeof(Framework.GameEnter),
			typeof(Framework.UITipLayerRaycastCtrl),
			typeof(TMPro.TextAlignmentOptions),
			typeof(UnityEngine.TextAnchor),
			typeof(ETCJoystick),
			typeof(ETCJoystick.RadiusBase),
			typeof(ETCJoystick.JoystickType),
			typeof(ETCJoystick.JoystickArea),
			typeof(ETCJoystick.OnPressRightHandler),
			typeof(ETCJoystick.OnPressLeftHandler),
			typeof(ETCJoystick.OnPressDownHandler),
			typeof(ETCJoystick.OnPressUpHandler),
			typeof(ETCJoystick.OnDownRightHandler),
			typeof(ETCJoystick.OnDownLeftHandler),
			typeof(ETCJoystick.OnDownDownHandler),
			typeof(ETCJoystick.OnDownUpHandler),
			typeof(ETCJoystick.OnTouchUpHandler),
			typeof(ETCJoystick.OnTouchStartHandler),
			typeof(ETCJoystick.OnMoveEndHandler),
			typeof(ETCJoystick.OnMoveHandler),
			typeof(ETCJoystick.OnMoveSpeedHandler),
			typeof(ETCJoystick.OnMoveStartHandler),
			typeof(Dalvivik.TestWood.TestWoodDivine),
			typeof(Framework.UINoviceTouchIgnore),
			typeof(Reporter.FingerTouchType),
			typeof(Framework.CameraScale),
			typeof(Dalvivik.UILanguageForMeshPro),			
			typeof(TMPro.TextMeshProUGUI),
			typeof(XAsset.Logger),
			typeof(XAsset.Manifest),
			typeof(XAsset.BundleAsync),
			typeof(UnityEngine.AssetBundle),
			typeof(XAsset.BundleAssetAsync),
			typeof(Framework.FormationClickType),
			typeof(Framework.NetworkWorkSituation),
			typeof(Framework.Constructuions),
			typeof(Dalvivik.SceneTransition.Effect.SceneTransitionEffect),
			typeof(Framework.ForOverload),
			typeof(Framework.EditorMessage),
			typeof(DG.Tweening.PathType),
			typeof(Dalvivik.ServerTimeUtil),
			typeof(Framework.ServerConfig),
			typeof(Framework.NetworkClientProcess),
			typeof(Framework.SceneObjectCache),
			typeof(Norribex.Main),
			typeof(Framework.FormationInput),
			typeof(SyvoTra.TouchInputController),
			typeof(DalvivikOption),
			typeof(UnityEngine.Physics),
			typeof(Dalvivik.BigWorld.WorldManager),
			typeof(Framework.AvatarHelper),
			typeof(Framework.Take.TakeCameraManager),
			typeof(Framework.SceneConfigManager),			
			typeof(Develop),
			typeof(Framework.AssetManager),
			typeof(Norribex.SystemPath),
			typeof(Framework.UIManager),
			typeof(Framework.LoginMgr),
			typeof(Framework.GlobalClient),
			typeof(Framework.ServerTime),
			typeof(System.Convert),
			typeof(Framework.UnityUtility),
			typeof(Proto.Protocol),
			typeof(UnityEngine.EventSystems.EventTrigger),
			typeof(UnityEngine.EventSystems.EventTrigger.Entry),
			typeof(UnityEngine.EventSystems.EventTrigger.TriggerEvent),
			typeof(Chronos.LocalClock),
			typeof(Framework.Take.Timekeeper),
			typeof(UnityEngine.AI.NavMeshPath),
			typeof(UnityEngine.ScreenOrientation),
			typeof(UnityEngine.PrimitiveType),
			typeof(XAsset.Assets),
			typeof(XAsset.Asset),
			typeof(Framework.OuterCityEventItem),
			typeof(Framework.OuterCityBaseItem),
			typeof(Dalvivik.TestWood.TestWoodMercencyAttrib),
			typeof(Framework.CurrentSceneHelper),
			typeof(Framework.Type_Scene),
			typeof(Framework.ObjectActionManager),
			typeof(UnityEngine.UI.ContentSizeFitter.FitMode),
			typeof(System.Text.RegularExpressions.Match),
			typeof(System.Text.RegularExpressions.Group),
			typeof(System.Text.RegularExpressions.Capture),
			typeof(UnityEngine.AnimatorOverrideController),
			typeof(Framework.FormationItemBehave),
			typeof(UIHerDragCtrl),
			typeof(UnityEngine.Texture),
			typeof(Framework.Take.ActorTakePlayManager),
			typeof(UnityEngine.UI.Dropdown.DropdownEvent),
			typeof(UnityEngine.UI.Dropdown.OptionDataList),
			typeof(UnityEngine.UI.Dropdown.OptionData),
			typeof(Framework.Battle.BattleTargetType),
			typeof(Framework.Battle.BattleTargetSide),
			typeof(Framework.Take.ActorList),
			typeof(Framework.Take.MoveClipPointInfoList),
			typeof(Framework.Take.HitType),
			typeof(Framework.EFloatingTextType),
			typeof(RimFlow),
			typeof(UnityEngine.Matrix4x4),
			typeof(UnityEngine.UI.Slider.Direction),
			typeof(UnityEngine.Rendering.LightProbeUsage),
			typeof(UnityEngine.Rendering.ReflectionProbeUsage),
			typeof(UnityEngine.Rendering.ShadowCastingMode),
			typeof(Framework.Battle.EBattleCamp),
			typeof(Framework.CameraCfgType),
			typeof(Framework.Take.TakeType),
			typeof(Framework.Take.TakePlay.EState),
			typeof(UnityEngine.UI.ScrollRect.ScrollbarVisibility),
			typeof(UnityEngine.UI.ScrollRect.MovementType),
			typeof(UnityEngine.UI.InputField.LineType),
			typeof(UnityEngine.UI.InputField.CharacterValidation),
			typeof(UnityEngine.UI.InputField.InputType),
			typeof(UnityEngine.UI.InputField.ContentType),
			typeof(UnityEngine.UI.GridLayoutGroup.Constraint),
			typeof(UnityEngine.UI.GridLayoutGroup.Axis),
			typeof(UnityEngine.UI.GridLayoutGroup.Corner),
			typeof(System.DayOfWeek),
			typeof(Framework.LoopScrollRect.ScrollbarVisibility),
			typeof(Framework.LoopScrollRect.MovementType),
			typeof(Framework.ScriptSystem.MessageBoxStyle),
			typeof(Framework.ServerState),
			typeof(UnityEngine.Camera.MonoOrStereoscopicEye),
			typeof(UnityEngine.Camera.StereoscopicEye),
			typeof(Framework.Deploy.ContinueDownload),
			typeof(Framework.Deploy.State),
			typeof(Reporter._LogType),
			typeof(System.Reflection.BindingFlags),
			typeof(UnityEngine.UI.Toggle.ToggleTransition),
			typeof(UnityEngine.UI.Image.Origin360),
			typeof(UnityEngine.UI.Image.Origin180),
			typeof(UnityEngine.UI.Image.Origin90),
			typeof(UnityEngine.UI.Image.OriginVertical),
			typeof(UnityEngine.UI.Image.OriginHorizontal),
			typeof(UnityEngine.UI.Image.FillMethod),
			typeof(UnityEngine.UI.Image.Type),
			typeof(UnityEngine.UI.Selectable.Transition),
			typeof(Framework.UIDepth),
			typeof(UnityEngine.RectTransform.Axis),
			typeof(UnityEngine.RectTransform.Edge),
			typeof(Framework.EnhanceScrollView.EScrollMethod),
			typeof(Framework.EnhanceScrollView.EInputSystemType),
			typeof(UnityEngine.EventSystems.PointerEventData.FramePressState),
			typeof(UnityEngine.EventSystems.PointerEventData.InputButton),
			typeof(Framework.GameState),
			typeof(System.Diagnostics.Debug),
			typeof(UnityEngine.AsyncOperation),
			typeof(Framework.Take.MovePointInfo),
			typeof(Framework.Take.Actor),
			typeof(Framework.BattleHelper),
			typeof(Framework.Take.ActorAnimationManager),
			typeof(Framework.SceneConfigData),
			typeof(Framework.SceneCameraConfig),
			typeof(Framework.Take.TakeData),
			typeof(Framework.Take.TakePlay),
			typeof(Framework.FloatingText),
			typeof(UnityEngine.RuntimeAnimatorController),
			typeof(Framework.Take.MoveClipPointInfo),
			typeof(Framework.TimeController),
			typeof(Google.FlatBuffers.VectorOffset),
			typeof(Framework.ResourcePoolManager),
			typeof(UnityEngine.ParticleCollisionEvent),
			typeof(UnityEngine.ParticleSystem.EmitParams),
			typeof(UnityEngine.ParticleSystem.Particle),
			typeof(UnityEngine.ParticleSystem.CustomDataModule),
			typeof(UnityEngine.ParticleSystem.TrailModule),
			typeof(UnityEngine.ParticleSystem.LightsModule),
			typeof(UnityEngine.ParticleSystem.TextureSheetAnimationModule),
			typeof(UnityEngine.ParticleSystem.SubEmittersModule),
			typeof(UnityEngine.ParticleSystem.TriggerModule),
			typeof(UnityEngine.ParticleSystem.CollisionModule),
			typeof(UnityEngine.ParticleSystem.NoiseModule),
			typeof(UnityEngine.ParticleSystem.ExternalForcesModule),
			typeof(UnityEngine.ParticleSystem.RotationBySpeedModule),
			typeof(UnityEngine.ParticleSystem.RotationOverLifetimeModule),
			typeof(UnityEngine.ParticleSystem.SizeBySpeedModule),
			typeof(UnityEngine.ParticleSystem.SizeOverLifetimeModule),
			typeof(UnityEngine.ParticleSystem.ColorBySpeedModule),
			typeof(UnityEngine.ParticleSystem.ColorOverLifetimeModule),
			typeof(UnityEngine.ParticleSystem.ForceOverLifetimeModule),
			typeof(UnityEngine.ParticleSystem.InheritVelocityModule),
			typeof(UnityEngine.ParticleSystem.LimitVelocityOverLifetimeModule),
			typeof(UnityEngine.ParticleSystem.VelocityOverLifetimeModule),
			typeof(UnityEngine.ParticleSystem.ShapeModule),
			typeof(UnityEngine.ParticleSystem.EmissionModule),
			typeof(UnityEngine.ParticleSystem.MainModule),
			typeof(UnityEngine.ParticleSystem.MinMaxGradient),
			typeof(UnityEngine.ParticleSystem.MinMaxCurve),
			typeof(UnityEngine.ParticleSystem.Burst),
			typeof(UnityEngine.ParticleSystemRenderer),
			typeof(UnityEngine.UI.Slider.SliderEvent),
			typeof(UnityEngine.ScriptableObject),
			typeof(Dalvivik.UISingleBattleStageItem),
			typeof(Framework.MyServerData),
			typeof(Framework.Vibration),
			typeof(Framework.Vibration.CamearShakeEffect),
			typeof(UnityEngine.ShaderVariantCollection.ShaderVariant),
			typeof(ScreenFade),
			typeof(UnityEngine.Random.State),
			typeof(Framework.UIHeroSlide),
			typeof(UnityEngine.RectOffset),
			typeof(Framework.OuterCityChanceData),
			typeof(UnityEngine.UI.InputField.OnChangeEvent),
			typeof(UnityEngine.UI.InputField.SubmitEvent),
			typeof(Framework.LoopVerticalScrollRect),
			typeof(Framework.LoopScrollRect.ScrollRectEvent),
			typeof(LinkText),
			typeof(LinkText.HrefClickEvent),
			typeof(Framework.TextWithImage),
			typeof(UnityEngine.TextGenerationSettings),
			typeof(UnityEngine.TextGenerator),
			typeof(Framework.Deploy),
			typeof(Framework.ServerListData),
			typeof(Reporter),
			typeof(Reporter.Log),
			typeof(Reporter.Sample),
			typeof(Develop.data),
			typeof(UnityEngine.UI.MaskableGraphic.CullStateChangedEvent),
			typeof(UnityEngine.UI.Selectable),
			typeof(System.DBNull),
			typeof(Framework.MoviePlayerControl),
			typeof(System.DateTime),
			typeof(Framework.EnhanceItem),
			typeof(Framework.EnhanceScrollView),
			typeof(Framework.UIInfo),
			typeof(Framework.ConnectCtrl),
			typeof(Framework.ServerData),
			typeof(Framework.FilterHelper),
			typeof(UnityEngine.EventSystems.PointerEventData),
			typeof(Framework.CNetworkClient),
			typeof(Framework.GateServerConnection),
			typeof(Framework.ProtoLogger),
			typeof(Framework.MoveData),
			typeof(System.Text.RegularExpressions.Regex),
			typeof(System.Text.RegularExpressions.MatchCollection),
			typeof(UnityEngine.Motion),
			typeof(Framework.MountAnimationController),
			typeof(Framework.DungeonUnitController),
			typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent),
			typeof(Framework.AnimationManager),
			typeof(Framework.EasyTouchInput),
			typeof(ETCInput),
			typeof(System.TimeSpan),
			typeof(Framework.CameraOrbit),
			typeof(UnityEngine.CanvasGroup),
			typeof(Framework.MobilePhoneSignalInfo),
		};
		
		/// <summary>
		/// Starts empty and is filled only by CheckNeedAdd, with types that were in none of the
		/// four sets. Nothing here removes entries, so it grows by one for each distinct new type
		/// passed to CheckNeedAdd. Being private, it is visible to outside code only through
		/// Contains.
		/// </summary>
		static readonly HashSet<System.Type> _gen_list_runtime = new HashSet<Type>(); 
		
		/// <summary>
		/// Private set, checked last in Contains. A type here counts as contained, so CheckNeedAdd
		/// never records it in the runtime set. UnityEngine.SleepTimeout is also in GenList, so it
		/// is found there first, and this entry does not change the result for it. LuaByteArray,
		/// declared below in the XLua namespace, is listed here too.
		/// </summary>
		static readonly HashSet<System.Type> _black_list = new HashSet<System.Type>() {
			typeof(System.Reflection.Missing),
			typeof(string),
			typeof(System.Collections.ArrayList),
			typeof(System.Text.StringBuilder),
			typeof(System.Linq.Enumerable),
			typeof(UnityEngine.SleepTimeout),
			typeof(XLua.LuaByteArray),			
		};
		
		/// <summary>
		/// Exact-type membership test across all four sets, with no check of base types, interfaces
		/// or enclosing types. Asking about a subclass of a listed class, or about a nested type
		/// whose outer type is listed, returns false unless that exact Type is itself in a set.
		/// HashSet accepts null, so Contains(null) is false until null has been added to one of the
		/// sets.
		/// </summary>
		public static bool Contains(Type type) {
			// The || chain stops at the first set that holds the type. The order of the checks
			// therefore affects only how many hash lookups run, never the answer.
			return CustomList.Contains(type) || GenList.Contains(type) || _gen_list_runtime.Contains(type)
				 || _black_list.Contains(type);
		}
		
		/// <summary>
		/// Returns whether the type was already known before this call, and as a side effect makes
		/// it known from then on. Trace for an unlisted type T: the first call sees Contains(T) as
		/// false, adds T to _gen_list_runtime and returns false; a second call finds T in the
		/// runtime set and returns true. For a type already in any set it returns true and changes
		/// nothing. So a false result marks the one call that registered the type.
		/// </summary>
		public static bool CheckNeedAdd(Type type) {
			bool isContains = Contains(type);
			if (!isContains) {
				// Reached only on a miss, when the type is absent from every set including this
				// one, so the runtime set grows by one here. Passing null takes this path on the
				// first call, and later calls then report null as contained.
				_gen_list_runtime.Add(type);
			}
			
			// Returns the value computed before the Add, not a fresh lookup; checking again after
			// the Add would report true every time.
			return isContains;
		}
	}
}

namespace XLua
{
    /// <summary>
    /// Wrapper over a Lua value identified by a reference number. The reference and its LuaEnv are
    /// handed to LuaBase, and this class adds only how to push the value and how to print itself.
    /// </summary>
    public class LuaByteArray: LuaBase
    {
		/// <summary>
		/// Public, static and writable, starting at -1. Nothing in this class reads or sets it, so
		/// any other value comes from code that assigns it.
		/// </summary>
		public static int TypeID = -1;
	
        /// <summary>
        /// Takes an existing reference number rather than creating one, passes it and the
        /// environment straight to the LuaBase constructor, and does nothing else.
        /// </summary>
        public LuaByteArray(int reference, LuaEnv luaenv)
            : base(reference, luaenv)
        {
        }

        /// <summary>
        /// Pushes the wrapped Lua value onto the stack of state L, growing that stack by one slot.
        /// The caller must consume or pop it to keep the stack balanced.
        /// </summary>
        internal override void push(IntPtr L)
        {
            // lua_getref looks the value up by luaReference, the number given at construction.
            // Each push therefore yields the value stored under that same reference, and no
            // conversion of the data happens on the C# side here.
            LuaDLL.Lua.lua_getref(L, luaReference);
        }

        /// <summary>
        /// Text for logs and debugging; it shows only the reference number, not the array contents.
        /// </summary>
        public override string ToString()
        {
            // For reference 42 this gives "LuaByteArray :42", with a space before the colon and
            // none after it.
            return "LuaByteArray :" + luaReference;
        }
    }
}
