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

namespace XLua
{
    public partial class ObjectTranslator
    {
        public void PushTMProTextAlignmentOptions(RealStatePtr L, TMPro.TextAlignmentOptions val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkSDKFailType(RealStatePtr L, Framework.SDKFailType val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkTakeHitType(RealStatePtr L, Framework.Take.HitType val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkType_Scene(RealStatePtr L, Framework.Type_Scene val)
        {
            PushAny(L, val);
        }

        public void PushETCJoystickJoystickArea(RealStatePtr L, ETCJoystick.JoystickArea val)
        {
            PushAny(L, val);
        }

        public void PushETCJoystickJoystickType(RealStatePtr L, ETCJoystick.JoystickType val)
        {
            PushAny(L, val);
        }

        public void PushETCJoystickRadiusBase(RealStatePtr L, ETCJoystick.RadiusBase val)
        {
            PushAny(L, val);
        }

        public void PushDalvivikDungeonTerrainTerrainType(RealStatePtr L, Dalvivik.DungeonTerrain.TerrainType val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkTakeTakeType(RealStatePtr L, Framework.Take.TakeType val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkTakeTakePlayEState(RealStatePtr L, Framework.Take.TakePlay.EState val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkDeployState(RealStatePtr L, Framework.Deploy.State val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkDeployContinueDownload(RealStatePtr L, Framework.Deploy.ContinueDownload val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkEFloatingTextType(RealStatePtr L, Framework.EFloatingTextType val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkBattleBattleTargetType(RealStatePtr L, Framework.Battle.BattleTargetType val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkBattleBattleTargetSide(RealStatePtr L, Framework.Battle.BattleTargetSide val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkBattleEBattleCamp(RealStatePtr L, Framework.Battle.EBattleCamp val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkServerState(RealStatePtr L, Framework.ServerState val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkNetworkWorkSituation(RealStatePtr L, Framework.NetworkWorkSituation val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkFormationClickType(RealStatePtr L, Framework.FormationClickType val)
        {
            PushAny(L, val);
        }

        public void PushFrameworkCameraCfgType(RealStatePtr L, Framework.CameraCfgType val)
        {
            PushAny(L, val);
        }

        public void PushReporter_LogType(RealStatePtr L, global::Reporter._LogType val)
        {
            PushAny(L, val);
        }

        public void PushReporterFingerTouchType(RealStatePtr L, global::Reporter.FingerTouchType val)
        {
            PushAny(L, val);
        }

        public void PushGCloudDolphinUpdateInitType(RealStatePtr L, GCloud.Dolphin.UpdateInitType val)
        {
            PushAny(L, val);
        }

        public void PushGCloudDolphinMessageBoxType(RealStatePtr L, GCloud.Dolphin.MessageBoxType val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineRenderingShadowCastingMode(RealStatePtr L, UnityEngine.Rendering.ShadowCastingMode val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineRenderingReflectionProbeUsage(RealStatePtr L, UnityEngine.Rendering.ReflectionProbeUsage val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineRenderingLightProbeUsage(RealStatePtr L, UnityEngine.Rendering.LightProbeUsage val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineCameraStereoscopicEye(RealStatePtr L, UnityEngine.Camera.StereoscopicEye val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector2(RealStatePtr L, UnityEngine.Vector2 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector3(RealStatePtr L, UnityEngine.Vector3 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector4(RealStatePtr L, UnityEngine.Vector4 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineColor(RealStatePtr L, UnityEngine.Color val)
        {
            PushAny(L, val);
        }
    }
}
