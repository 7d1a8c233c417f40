#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;

namespace XLua.CSObjectWrap
{
    public class XLua_Gen_Initer_Register__
    {
        public static void Init(LuaEnv luaenv, ObjectTranslator translator)
        {
            translator.DelayWrapLoader(typeof(ETCJoystick.JoystickType), ETCJoystickJoystickTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(ETCJoystick.JoystickArea), ETCJoystickJoystickAreaWrap.__Register);

            translator.DelayWrapLoader(typeof(global::Reporter.FingerTouchType), ReporterFingerTouchTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.FormationClickType), FrameworkFormationClickTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.NetworkWorkSituation), FrameworkNetworkWorkSituationWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Type_Scene), FrameworkType_SceneWrap.__Register);

            translator.DelayWrapLoader(typeof(Dalvivik.BigWorld.CameraInfo), DalvivikBigWorldCameraInfoWrap.__Register);

            translator.DelayWrapLoader(typeof(Dalvivik.BigWorld.RuntimeWorldData), DalvivikBigWorldRuntimeWorldDataWrap.__Register);

            translator.DelayWrapLoader(typeof(Dalvivik.DungeonTerrain.TerrainType), DalvivikDungeonTerrainTerrainTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(ETCJoystick.RadiusBase), ETCJoystickRadiusBaseWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Battle.BattleTargetSide), FrameworkBattleBattleTargetSideWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Battle.BattleTargetType), FrameworkBattleBattleTargetTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.CurrentSceneHelper), FrameworkCurrentSceneHelperWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.EFloatingTextType), FrameworkEFloatingTextTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.SDKFailType), FrameworkSDKFailTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.SDKManager), FrameworkSDKManagerWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.SceneConfigData), FrameworkSceneConfigDataWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.SceneConfigManager), FrameworkSceneConfigManagerWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.SceneObjectCache), FrameworkSceneObjectCacheWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.ServerListData), FrameworkServerListDataWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.ServerTime), FrameworkServerTimeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.SoundSystem), FrameworkSoundSystemWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.ActorAnimationManager), FrameworkTakeActorAnimationManagerWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.ActorList), FrameworkTakeActorListWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.Actor), FrameworkTakeActorWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.HitType), FrameworkTakeHitTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.MoveClipPointInfoList), FrameworkTakeMoveClipPointInfoListWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.TakePlay), FrameworkTakeTakePlayWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.UIManager), FrameworkUIManagerWrap.__Register);

            translator.DelayWrapLoader(typeof(GCloud.Dolphin.MessageBoxType), GCloudDolphinMessageBoxTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(GCloud.Dolphin.NewVersionInfo), GCloudDolphinNewVersionInfoWrap.__Register);

            translator.DelayWrapLoader(typeof(GCloud.Dolphin.UpdateInitType), GCloudDolphinUpdateInitTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Norribex.Main), NorribexMainWrap.__Register);

            translator.DelayWrapLoader(typeof(Norribex.SystemPath), NorribexSystemPathWrap.__Register);

            translator.DelayWrapLoader(typeof(Proto.Protocol), ProtoProtocolWrap.__Register);

            translator.DelayWrapLoader(typeof(SleekRender.SleekRenderSettings), SleekRenderSleekRenderSettingsWrap.__Register);

            translator.DelayWrapLoader(typeof(TMPro.TextAlignmentOptions), TMProTextAlignmentOptionsWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.ServerState), FrameworkServerStateWrap.__Register);

            translator.DelayWrapLoader(typeof(UnityEngine.Camera.StereoscopicEye), UnityEngineCameraStereoscopicEyeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Deploy.ContinueDownload), FrameworkDeployContinueDownloadWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Deploy.State), FrameworkDeployStateWrap.__Register);

            translator.DelayWrapLoader(typeof(global::Reporter._LogType), Reporter_LogTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(UnityEngine.Rendering.LightProbeUsage), UnityEngineRenderingLightProbeUsageWrap.__Register);

            translator.DelayWrapLoader(typeof(UnityEngine.Rendering.ReflectionProbeUsage), UnityEngineRenderingReflectionProbeUsageWrap.__Register);

            translator.DelayWrapLoader(typeof(UnityEngine.RuntimeInitializeOnLoadMethodAttribute), UnityEngineRuntimeInitializeOnLoadMethodAttributeWrap.__Register);

            translator.DelayWrapLoader(typeof(UnityEngine.UI.Button.ButtonClickedEvent), UnityEngineUIButtonButtonClickedEventWrap.__Register);

            translator.DelayWrapLoader(typeof(UnityEngine.UI.ButtonToggle), UnityEngineUIButtonToggleWrap.__Register);

            translator.DelayWrapLoader(typeof(XAsset.BundleAsync), XAssetBundleAsyncWrap.__Register);

            translator.DelayWrapLoader(typeof(XAsset.Logger), XAssetLoggerWrap.__Register);

            translator.DelayWrapLoader(typeof(XAsset.Manifest), XAssetManifestWrap.__Register);

            translator.DelayWrapLoader(typeof(UnityEngine.Rendering.ShadowCastingMode), UnityEngineRenderingShadowCastingModeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Battle.EBattleCamp), FrameworkBattleEBattleCampWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.TakeType), FrameworkTakeTakeTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.Take.TakePlay.EState), FrameworkTakeTakePlayEStateWrap.__Register);

            translator.DelayWrapLoader(typeof(Framework.CameraCfgType), FrameworkCameraCfgTypeWrap.__Register);

            translator.DelayWrapLoader(typeof(global::XLuaExtensions), XLuaExtensionsWrap.__Register);

            translator.DelayWrapLoader(typeof(GCloud.Dolphin.UpdateInitInfo), GCloudDolphinUpdateInitInfoWrap.__Register);

            translator.DelayWrapLoader(typeof(GCloudUpdate.GCloudManager), GCloudUpdateGCloudManagerWrap.__Register);
        }
    }
}
