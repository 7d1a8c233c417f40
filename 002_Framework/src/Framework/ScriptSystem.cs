/*
 * Acts as a static front for one lazily created script backend. Its static delegates and wrappers
 * forward to that backend's abstract implementations. Boot runs the backend's boot coroutine, then
 * the script-side InitializeAfterUpdate and Initialize calls, and only then sets IsInitialized.
 * Initialize looks up and caches several IMethod handles, so TouchScreen, ShowFloatTips and the
 * other cached wrappers need Boot to have finished first. Login and region requests look up their
 * method on every call instead.
 */
using System;
using System.Collections;
using Framework.Take;
using Norribex;
using UnityEngine;

namespace Framework
{
    public abstract class ScriptSystem
    {
        /// <summary>
        /// Type name that OriginScriptSystem searches for in the loaded assemblies as the entry
        /// class.
        /// </summary>
        public const string SCRIPT_ENTRY_CLASS_NAME = "Dalvivik.ScriptMain";

        public interface IMethod
        {
            /// <summary>
            /// return_type tells the backend what the caller expects back. The Origin backend
            /// ignores it.
            /// </summary>
            object Invoke(object instance, Type return_type, params object[] parameters);
        }

        public enum MessageBoxStyle
        {
            OneButton,
            TwoButton
        }

        private static ScriptSystem _instance;

        /// <summary>
        /// Set true only at the end of Boot. OnQuit does nothing while it is false.
        /// </summary>
        public static bool IsInitialized
        {
            get;
            private set;
        }

        /// <summary>
        /// The first access creates the backend. Every later access returns the same object.
        /// </summary>
        public static ScriptSystem Instance
        {
            get
            {
                if (_instance != null)
                    return _instance;

                _instance = _CreateSystemInstance();
                return _instance;
            }
        }

        /// <summary>
        /// Always builds a LuaScriptSystem. _instance is assigned before Init runs, so any access
        /// to Instance during Init returns this object instead of creating a second one.
        /// </summary>
        private static ScriptSystem _CreateSystemInstance()
        {
            _instance = new LuaScriptSystem();
            ((LuaScriptSystem)_instance).Init();
            return _instance;
        }

        /// <summary>
        /// Each get binds a new delegate to Instance. Reading any of these properties creates the
        /// backend if it does not exist yet.
        /// </summary>
        public static Func<string, object> CreateInstance
        {
            get { return Instance.CreateInstance_Implement; }
        }

        public static Func<object/*script object*/, string> GetTypeName
        {
            get { return Instance.GetTypeName_Implement; }
        }

        public static Func<string/*class name*/, string/*method name*/, IMethod> FindMethod
        {
            get { return Instance.FindMethod_Impelement; }
        }

        private static IMethod _touch_screen;

        private static IMethod _show_float_tips;

        private static IMethod _MessageBox;
        private static IMethod _ShowWaitingMsg;
        private static IMethod _ShowLobby;

        private static IMethod _HidePopup;
        private static IMethod _OpenServerSelect;
        private static IMethod _OpenLoginDialog;
        private static IMethod _ShowTipsBackButton;

        public static Func<ulong> GetClientID;
        public static Action<uint, byte[], object> InvokeServerListener;

        /// <summary>
        /// Steps through the backend's boot coroutine by hand and re-yields each value, so the
        /// caller's coroutine waits on the same yields. The backend is fully booted before any
        /// script initialize call runs.
        /// </summary>
        public static IEnumerator Boot()
        {
            var instance = Instance;
            if (instance == null)
            {
                Develop.LogErrorF("LuaScriptSystem Is Null");
                yield break;
            }

            var it = instance.Boot_Implement();

            while (it.MoveNext())
                yield return it.Current;

            InitializeAfterUpdate();
            Initialize();

            IsInitialized = true;

            // The app version is written only on the first deploy initialization, and after
            // IsInitialized is already true.
            if (Deploy.IsFirstInitial())
            {
                GCloudUpdate.GCloudManager.WriteAppVersion();
            }
        }

        public static string[] GetAllPatchTable()
        {
            var ret = FindMethod(null, "GetAllPatchTable").Invoke(null, typeof(string[]));
            return (string[])ret;
        }

        protected internal static void InitializeForEditor()
        {
            FindMethod(null, "InitializeForEditor").Invoke(null, typeof(void));
        }

        public static void InitializeAfterUpdate()
        {
            FindMethod(null, "InitializeAfterUpdate").Invoke(null, typeof(void));
        }

        /// <summary>
        /// Caches the method handles first and then calls the script Initialize. The handles are
        /// looked up with a null class name, meaning the entry class, except TouchScreen, which
        /// lives in a named class.
        /// </summary>
        public static void Initialize()
        {
            _touch_screen = FindMethod("Game.Modules.GameSetting.PowerSaving", "TouchScreen");
            _show_float_tips = FindMethod(null, "ShowFloatTips");
            _MessageBox = FindMethod(null, "MessageBox");
            _ShowWaitingMsg = FindMethod(null, "ShowWaitingMsg");
            _HidePopup = FindMethod(null, "HidePopup");
            _OpenServerSelect = FindMethod(null, "OpenServerSelect");
            _OpenLoginDialog = FindMethod(null, "OpenLoginDialog");
            _ShowTipsBackButton = FindMethod(null, "ShowTipsBackButton");
            _GetPlotMainActor = FindMethod(null, "GetPlotMainActor");
            FindMethod(null, "Initialize").Invoke(null, typeof(void));            
        }

        public static void OnQuit()
        {
            if (IsInitialized == false)
                return;

            FindMethod(null, "OnQuit").Invoke(null, typeof(void));
        }

        protected abstract object CreateInstance_Implement(string type_name);

        protected abstract string GetTypeName_Implement(object script_object);

        protected abstract IMethod FindMethod_Impelement(string type_name, string method_name);

        protected internal abstract void LinkFixtureComponent(object script_fixture, ComponentFixture compoent_fixxture);

        protected internal abstract ComponentFixture GetFixtureComponent(object script_fixture);

        internal abstract FixtureLoader CreateFixtureLoader();

        protected abstract IEnumerator Boot_Implement();

        public static void TouchScreen()
        {
            _touch_screen.Invoke(null, typeof(void));
        }

        public static void ShowFloatTips(string message)
        {
            _show_float_tips.Invoke(null, typeof(void), message);
        }

        /// <summary>
        /// The style is passed as the enum. The Origin backend's IMethod turns it into its int
        /// value before invoking.
        /// </summary>
        public static void MessageBox(MessageBoxStyle style, string message, Action on_click_ok, string ok_text, Action on_click_cancel, string cancel_text, Action on_click_close, Action on_close_call_back)
        {
            _MessageBox.Invoke(null, typeof(void), style, message, on_click_ok, ok_text, on_click_cancel, cancel_text, on_click_close, on_close_call_back);
        }

        public static void ShowWaitingMsg(bool is_show, object enter_param)
        {
            _ShowWaitingMsg.Invoke(null, typeof(void), is_show, enter_param);
        }

        /// <summary>
        /// Unlike the other UI wrappers, this one looks the method up again on every call and
        /// overwrites the cached field.
        /// </summary>
        public static void ShowUILobby()
        {
            _ShowLobby = FindMethod(null, "ShowUILobby");
            _ShowLobby.Invoke(null, typeof(void));    
        }

        public static void HidePopup()
        {
            _HidePopup.Invoke(null, typeof(void));
        }

        public static void OpenServerSelect()
        {
            _OpenServerSelect.Invoke(null, typeof(void));
        }

        public static void OpenLoginDialog()
        {
            _OpenLoginDialog.Invoke(null, typeof(void));
        }

        public static void ShowTipsBackButton(bool is_show)
        {
            _ShowTipsBackButton.Invoke(null, typeof(void), is_show);
        }

        public static void RequestLogin(string account, string secret)
        {
            FindMethod(null, "RequestLogin").Invoke(null, typeof(void), account, secret);
        }

        public static void RequestRegionList(string account)
        {
            FindMethod(null, "RequestRegionList").Invoke(null, typeof(void), account);
        }

        public static void LoginServerConnected()
        {
            FindMethod(null, "LoginServerConnected").Invoke(null, typeof(void));
        }

        public static void RequestEnterGame()
        {
            FindMethod(null, "RequestEnterGame").Invoke(null, typeof(void));
        }

        #region Plot
        /// <summary>
        /// Uses the handle cached by Initialize and casts the script's return value to
        /// MainActorInfo.
        /// </summary>
        public static MainActorInfo GetPlotMainActor()
        {
            return (MainActorInfo)_GetPlotMainActor.Invoke(null, typeof(void));
        }

        private static IMethod _GetPlotMainActor;
        #endregion
    }
}
