using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using Object=UnityEngine.Object;

namespace Norribex
{
    public static class Main
    {
        public static EInitializeState InitializeState   { get; private set; } = EInitializeState.None;

        public const PlatformType ActivePlatform =
#if UNITY_EDITOR && UNITY_STANDALONE
            PlatformType.Standalone;
#elif UNITY_ANDROID
            PlatformType.Android;
#elif UNITY_IOS
            PlatformType.IOS;
#elif UNITY_PSP2
            PlatformType.PSVita;
#else
            PlatformType.Unknown;
#endif

        static Thread        _main_thread;
        static GameObject    _entity;
        static MonoBehaviour _behaviour;

        /// <summary>
        /// Is platform is editing mode and now compiling?
        /// </summary>
        public const bool IsCompiling = false;

        /// <summary>
        /// Is app is play mode?
        /// </summary>
        public const bool IsPlaying = true;

        /// <summary>
        /// Is app is editing mode?
        /// </summary>
        public const bool IsEditing = false;

        /// <summary>
        /// Is platform is editing mode and change playing state?
        /// </summary>
        public const bool IsPlayChanging = false;

        /// <summary>
        /// Is app is play mode or switch from edit to play mode?
        /// </summary>
        public const bool IsPlayingOrWillPlaying = true;

        /// <summary>
        /// Is app is edit mode or switch from play to edit mode?
        /// </summary>
        public const bool IsEditingOrWillEditing = false;

        public static void Initialize(bool is_log_enabled)
        {
            if ( InitializeState > EInitializeState.None )
                return;

            InitializeState = EInitializeState.Initializing;
            _main_thread    = Thread.CurrentThread;

            Log .Initialize(is_log_enabled);
            Bundle  .Initialize();

            InitializeState = EInitializeState.Initialized;
        }

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        public static void Startup()
        {
            if ( InitializeState > EInitializeState.Initialized )
                return;

            InitializeState = EInitializeState.StartingUp;
            
            if ( Log.IsLogEnabled )
            {
                Develop.LogInfo("[Device Info] " + SystemInfo.deviceType + "(" + SystemInfo.operatingSystem + ")\n"
                        + "  Name : " + SystemInfo.deviceModel + " ID=" + SystemInfo.deviceUniqueIdentifier + "\n"
                        + "  Processor : " + SystemInfo.processorType        + " count=" + SystemInfo.processorCount       + " freq=" + SystemInfo.processorFrequency + "MHz " + "memory=" + SystemInfo.systemMemorySize + "M\n"
                        + "  Caps : accelerometer=" + SystemInfo.supportsAccelerometer       + " gyroscope ="    + SystemInfo.supportsGyroscope      + " location=" + SystemInfo.supportsLocationService + " vibration=" + SystemInfo.supportsVibration);
                Develop.LogInfo("[Graphics Info] " + SystemInfo.graphicsDeviceType + "(" + SystemInfo.graphicsDeviceVersion + ")" + " SM=" + SystemInfo.graphicsShaderLevel + "\n"
                        + "  Name : " + SystemInfo.graphicsDeviceVendor + "(" + SystemInfo.graphicsDeviceName + ")\n"
                        + "  Spec :  Memory="     + SystemInfo.graphicsMemorySize         + "M "
                                        + "Multithread=" + SystemInfo.graphicsMultiThreaded      + " " +"compute shader=" + SystemInfo.supportsComputeShaders + "\n"
                        + "  Caps :  instancing=" + SystemInfo.supportsInstancing + "\n"
                        + "  RT : MRT="                  + SystemInfo.supportedRenderTargetCount + " 3D=" + SystemInfo.supportsRenderToCubemap + "\n"
                        + "  Shadow : raw sampling=" + SystemInfo.supportsRawShadowDepthSampling);

                Develop.LogInfo(  "[Texture]\n"
                        + "  Caps : max size="      + SystemInfo.maxTextureSize + " npot=" + SystemInfo.npotSupport + " 3D=" + SystemInfo.supports3DTextures + " sparse=" + SystemInfo.supportsSparseTextures + "\n"
                        + "  Target  : "            + string.Join(", ", Enum.GetValues(typeof(RenderTextureFormat)).Cast<RenderTextureFormat>().Where(i => (i >= 0) && SystemInfo.SupportsRenderTextureFormat(i)).Select(i => i.ToString()).ToArray()) + "\n"
                        + "  Generic : "            + string.Join(", ", Enum.GetValues(typeof(TextureFormat)     ).Cast<TextureFormat     >().Where(i => (i >= 0) && SystemInfo.SupportsTextureFormat      (i)).Select(i => i.ToString()).ToArray()));
            }

            _MakeEntity();

            Bundle.BootLoad();

            InitializeState = EInitializeState.Done;

            if ( Log.IsLogEnabled )
            {
                PrintPathInfo();
            }
        }

        public static void PrintPathInfo()
        {
            Develop.LogInfo("[Path] dataPath = " + Application.dataPath
                                     + ", persistentDataPath = " + SystemPath.PersistentDataPath
                                     + ", StreamingPath = " + Bundle.StreamingPath
                                     + ", Log = " + Log.BaseDirectory);
        }

        public static void AddToUILayer(GameObject entity)
        {
            var layer = LayerMask.NameToLayer("UI");
            if ( layer > -1 ) entity.layer = layer;
        }

        public static bool IsBooted
        {
            get
            {
                return ((bool) _entity);
            }
        }

        public static GameObject Entity
        {
            get
            {
                _MakeEntity();
                return _entity;
            }
        }

        public static T MakeComponent<T>() where T : Component
        {
            var existing_component = Entity.GetComponent<T>();
            return existing_component ? existing_component : Entity.AddComponent<T>();
        }

        public static string ActiveSceneName
        {
            get { return SceneManager.GetActiveScene().path; }
        }

        [UsedImplicitly]
        class MainBehaviour : MonoBehaviour
        {
            internal void OnApplicationFocus(bool on)
            {
                if ( _OnApplicationFocus != null ) _OnApplicationFocus(on);
            }

            internal void OnApplicationPause(bool on)
            {
                if ( _OnApplicationPause != null ) _OnApplicationPause(on);
            }

            internal void Update()
            {
                if ( _Update != null ) _Update();
            }

            internal void FixedUpdate()
            {
                if ( _FixedUpdate != null ) _FixedUpdate();
            }

            internal void LateUpdate()
            {
                if ( _LateUpdate != null ) _LateUpdate();
            }
        }

        static event Action<bool>   _OnApplicationFocus;
        static event Action<bool>   _OnApplicationPause;
        static event Action         _Update;
        static event Action         _FixedUpdate;
        static event Action         _LateUpdate;

        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            _MakeEntity();
            return _behaviour.StartCoroutine(routine);
        }

        public static void StopCoroutine(Coroutine routine)
        {
            if (_entity)
                _behaviour.StopCoroutine(routine);
        }

        public static void StopAllCoroutines()
        {
            if (_entity)
                _behaviour.StopAllCoroutines();
        }

        public static void Add_OnApplicationFocus(Action<bool> action)
        {
            _MakeEntity(); _OnApplicationFocus -= action; _OnApplicationFocus += action;
        }

        public static void Remove_OnApplicationFocus(Action<bool> action)
        {
            _OnApplicationFocus -= action;
        }

        public static void Add_OnApplicationPause(Action<bool> action)
        {
            _MakeEntity(); _OnApplicationPause -= action; _OnApplicationPause += action;
        }

        public static void Remove_OnApplicationPause(Action<bool> action)
        {
            _OnApplicationPause -= action;
        }

        public static void Add_Update(Action action)
        {
            _MakeEntity(); _Update -= action; _Update += action;
        }

        public static void Remove_Update(Action action)
        {
            _Update -= action;
        }

        public static void Add_FixedUpdate(Action action)
        {
            _MakeEntity(); _FixedUpdate -= action; _FixedUpdate += action;
        }

        public static void Remove_FixedUpdate(Action action)
        {
            _FixedUpdate -= action;
        }

        public static void Add_LateUpdate(Action action)
        {
            _MakeEntity(); _LateUpdate -= action; _LateUpdate += action;
        }

        public static void Remove_LateUpdate(Action action)
        {
            _LateUpdate -= action;
        }

        static void _MakeEntity()
        {
            if ( _entity ) return;

            _entity                     = new GameObject("__norribex__") { hideFlags = HideFlags.DontSaveInBuild|HideFlags.HideAndDontSave };
            _entity.SetActive(true);
            Object.DontDestroyOnLoad(_entity);

            Assert.IsFalse(_behaviour);
            _behaviour = _entity.AddComponent<MainBehaviour>();
        }
    }
}
