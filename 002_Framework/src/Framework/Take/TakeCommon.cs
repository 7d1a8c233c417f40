/*
 * Shared declarations for the take system, which shows performance clips. It has enums for take
 * kinds, hit kinds, easing curves, move and transform spaces and camera modes, and small value
 * structs for camera and actor data. It also has the interfaces that actors, timeline nodes,
 * camera processors and event receivers implement. ITakeDirectable gives a timeline node its
 * timing values and its lifecycle hooks. ITakeEventReceiver carries hit, blood, QTE and
 * form-change notifications tied to a TakePlay. The move interfaces let a clip ask for points,
 * destinations and moved transforms.
 */
using UnityEngine;

namespace Framework.Take
{
    public enum TakeType
    {
        /// <summary>
        /// None takes the value 0, so default(TakeType) and an uninitialised field of this type
        /// read as None.
        /// </summary>
        None,
        Show,       //演出：用于演出表演动作
        Atk,        //攻击：普攻、技能都算攻击
        Hit,        //被击：演出表演被击动作
        Dead,       //死亡：
        Start,      //开局：开局展示阶段
        Prepare,    //待机：待机、击杀展示等阶段
        QteEffect   //Qte演出：Qte效果片段
    };
    public enum BloodType
    {
        /// <summary>
        /// Only one member exists, so every BloodType value passed to OnBlood is Number_Up unless
        /// an out-of-range int is cast in.
        /// </summary>
        Number_Up,
    };
    public enum HitType
    {
        /// <summary>
        /// Members get implicit values from 0 upward, so HitType_Count equals 8, the number of
        /// members declared before it. Inserting a member earlier raises that count and shifts
        /// every later value.
        /// </summary>
        HitType_Default,
        HitType_1,
        HitType_2,
        HitType_3,
        HitType_4,
        HitType_5,
        HitType_6,
        HitType_NoHurt,
        HitType_Count
    }
    public enum ActiveState
    {
        /// <summary>
        /// Toggle sits beside the two fixed states, so a handler has to read the current state
        /// before it can apply this value.
        /// </summary>
        Disable,
        Enable,
        Toggle
    }
    public enum MainDialogueSide
    {
        Left,
        Right,
    }

    public enum FadeType
    {
        FadeIn,
        FadeOut
    }

    public enum EaseType
    {
        /// <summary>
        /// No values are written, so each member's number is its position, from Linear = 0 to
        /// BackInOut = 30. Reordering or inserting members changes the number of every later entry.
        /// </summary>
        Linear,
        QuadraticIn,
        QuadraticOut,
        QuadraticInOut,
        QuarticIn,
        QuarticOut,
        QuarticInOut,
        QuinticIn,
        QuinticOut,
        QuinticInOut,
        CubicIn,
        CubicOut,
        CubicInOut,
        ExponentialIn,
        ExponentialOut,
        ExponentialInOut,
        CircularIn,
        CircularOut,
        CircularInOut,
        SinusoidalIn,
        SinusoidalOut,
        SinusoidalInOut,
        ElasticIn,
        ElasticOut,
        ElasticInOut,
        BounceIn,
        BounceOut,
        BounceInOut,
        BackIn,
        BackOut,
        BackInOut
    }

    /// <summary>
    /// Has the same three fields as CameraInfo, but the two are distinct types with no implicit
    /// conversion between them.
    /// </summary>
    public struct CameraBasicInfo
    {
        public Vector3 Position;    //相机的位置
        public Quaternion Rotation; //相机的朝向
        public float FOV;           //相机的视野值
    }

    public interface IPlotMainActorInfo
    {
        MainActorInfo GetPlotMainActor();
    }
    // 摄像机处理器接口；实现该接口的具体类型致力于更改相机数值（抖动也可认为是更改相机数值）
    public interface ICameraProcessor
    {
        /// <summary>
        /// Has a setter as well as a getter, unlike CameraInfo, so a processor's priority can be
        /// changed after it is created.
        /// </summary>
        int CameraPriority { get; set; }
        CameraInfo CameraInfo { get; }
    }
    /// 剧情实体的接口
    public interface ITakeActor
    {
        ActorTakePlayManager ActorTakePlayManager { get; }

        ActorAnimationManager AnimationManager { get; }

        GameObject GameObject { get; }
    }
    //演出节点对象接口
    public interface ITakeDirectable
    {
        float StartTime { get; }

        float Length { get; }

        float EndTime { get; }

        /// <summary>
        /// Both flags have setters, so code outside the node can mark it as entered or exited.
        /// </summary>
        bool IsEnter { get; set; }

        bool IsExit { get; set; }

        float PlayTime { get; }

        float UnscaledPlayTime { get; }

        void OnInitialize();
        
        void OnEnter();

        void OnTick();

        /// <summary>
        /// Update takes an explicit frame delta in seconds-style float, while OnTick takes no
        /// argument and must get any timing from the node's own state.
        /// </summary>
        void Update(float delta_time);

        void OnExit();

        void OnReset();

        void OnInterrupt();

        void OnDestroy();

        GameObject Actor { get; }

        ITakeActor TakeActor { get; }
    }

    public interface ITakeEventReceiver
    {
        /// <summary>
        /// Carries the hit kind, a named hit point, an int array of effect ids and the struck Actor
        /// array in a single call.
        /// </summary>
        void OnHit(HitType hit_type, string hit_point, int[] hit_effect, Actor[] target);
        void OnBlood(BloodType blood_type);
        void OnLogicEnd(TakePlay take_play);
        void OnPlayFinish(TakePlay take_play);
        void OnWait(TakePlay take_play);
        void OnQte(string qte_name);
        void OnFireHeroSpiritUI(bool is_show);//是否打开主角形态按钮
        void OnChangeToSpirit(bool is_back);//切换形态
        void OnPlayHeroSkill(bool is_back);
    }
    internal interface IMoveableClip
    {
        /// <summary>
        /// The method name is spelled GetMovedTransfrom, and implementers must match that spelling
        /// exactly.
        /// </summary>
        Transform GetMovedTransfrom(MoveClipPointInfo sourceInfo, MoveClipPointInfo destinationInfo);
    }
    //可以添加自定义脚本特性来实现不同系统的移动接口，如IMovePoint类中目前的的实现
    public enum MoveDirection
    {
        HoldOrigin,
        UseMoveDirection,
        LerpBetween
    }

    public enum EMovePointSpaceType
    {
        Source,
        Destination,
        Percentage,
        World,
    }
    public interface IMovePoint
    {
        MovePointInfo GetPoint();
    }

    public interface IMovePointLocator
    {
        MovePointInfo GetDestination(MovePointInfo source, MovePointInfo destination);
    }

    public interface IMoveTo
    {
        Vector3 Position();
        void MoveTo(Vector3 pos);
    }

    public enum EMoveType
    {
        Linear,
        Quadratic,
        Cubic
    }

    /// <summary>
    /// Uses implicit values CutsceneSpace = 0, ActorSpace = 1 and WorldSpace = 2.
    /// </summary>
    public enum TransformSpace
    {
        CutsceneSpace,
        ActorSpace,
        WorldSpace
    }

    public interface ITransformableHelperParameter
    {
        Transform transform { get; }
        TransformSpace space { get; }
        bool useAnimation { get; }
    }

    public enum MiniTransformSpace
    {
        /// <summary>
        /// The explicit values 0 and 2 match CutsceneSpace and WorldSpace in TransformSpace, and
        /// value 1 (ActorSpace) is left out. Casting through int between the two enums therefore
        /// keeps these two members aligned.
        /// </summary>
        CutsceneSpace = 0,
        WorldSpace = 2
    }

    public struct MainActorInfo
    {
        public GameObject Asset;
        public string Name;
    }

    public enum CameraTemplate{
        Focus,
        PARALLEL,
        RESTORE
    }
    public enum CameraTargetType
    {
        ForBattleActor, //绑定PlotManager中的BattleAgent
        ForPlotActor,   //绑定PlotManager中的PlotAgent
        World,
        Focus
    }

    public enum CameraRestoreType
    {
        Stay,           //保留原状
        RestoreDefault, //恢复默认数值
        RestoreCustom,  //恢复到指定位置
    }

    public interface ICameraShakeProcessor
    {
        CameraInfo ShakeOffset { get; }
    }

    public struct CameraInfo
    {
        public Vector3 Position;    //相机的位置
        public Quaternion Rotation; //相机的朝向
        public float FOV;           //相机的视野值
    }

    /// <summary>
    /// The Serializable attribute marks the enum for serialization. Its implicit values run from
    /// Hit = 0 to Camera = 9, so reordering members changes any stored numbers.
    /// </summary>
    [System.Serializable]
    public enum TakeEventType
    {
        Hit,                    //展示动画中的受击相关事件
        Blood,                  //血量冒泡
        TakeEnd,                //演出结束
        StunFrame,              //展示中卡顿几帧
        Wait,                   //等待某事件结束
        QteBegin,               //qte开启事件
        HeroSpiritButtonUI,     //开启主角形态按钮UI
        ChangeToSpirit,         //切换形态
        TriggerSpiritPlayTake,   //播放技能演出事件
        Camera                  //相机事件
    }
    public enum TakeCameraType
    {
        FreeCamera,
        TargetCamera,
    }
}
