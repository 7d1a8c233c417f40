/*
 * Serializable clip data for the take timeline. It covers camera moves and camera templates,
 * shakes, audio, activation, time control, trails, movement, plot actors, layers, behaviours,
 * black screens, time scale and radial blur. Most clip classes override CreatePlay to build their
 * matching play clip from the play, the track and the clip itself. Many also override Reset to set
 * a default length and blend times. The three camera template classes share
 * BaseCameraTemplateClipData. In Reset they copy defaults from a static config asset, which their
 * LoadCfg must have loaded beforehand; otherwise they keep the base defaults.
 */
using System;
using Framework.Battle;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// Target description held by CameraAnimateClipData. HideInInspector keeps every field out of
    /// the default inspector but still serializes it.
    /// </summary>
    [Serializable]
    public class CameraTargetData
    {
        [HideInInspector]
        public CameraTargetType CameraTargetType;

        [HideInInspector]
        public BattleTargetType TargetType;

        [HideInInspector]
        public BattleTargetSide TargetSide;

        [HideInInspector]
        public bool OnlySelf;

        [HideInInspector]
        public string BattleActorTransformName;

        [HideInInspector]
        public int PlotActorIndex;

        [HideInInspector]
        public string PlotActorTransformName;

        [HideInInspector]
        public Vector3 TargetPosition;
    }

    /// <summary>
    /// Camera clip driven by position, rotation and FOV curves, with a battle target chosen by
    /// type, side, only-self flag and transform name. CreatePlay hands the clip to a
    /// CameraAnimatePlayClip.
    /// </summary>
    [Serializable]
    public class CameraAnimateClipData : BaseClipData
    {
        [HideInInspector]
        public bool WorldSpace;

        [HideInInspector]
        public bool CameraRoot;
        
        [HideInInspector]
        public BattleTargetType TargetType;
        [HideInInspector]
        public BattleTargetSide TargetSide;
        [HideInInspector]
        public bool OnlySelf;
        [HideInInspector]
        public string TransformName;

        [HideInInspector] 
        public TakeCameraType CameraType;

        [HideInInspector]
        public CameraTargetData CameraTargetData;

        [HideInInspector]
        public AnimatedData_Vector3 PositionCurve;

        [HideInInspector]
        public AnimatedData_Vector3 RotationCurve;

        [HideInInspector]
        public AnimatedData_Float FOVCurve;

        /// <summary>
        /// Defaults to RestoreDefault, while the template clips below switch their own RestoreType
        /// to Stay in Reset.
        /// </summary>
        [HideInInspector] 
        public CameraRestoreType RestoreType = CameraRestoreType.RestoreDefault;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new CameraAnimatePlayClip(play, track, this);
            return clip;
        }

        /// <summary>
        /// After the base defaults, makes a one second clip whose 0.5 second blend in and 0.5
        /// second blend out together fill the whole length.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();

            Length = 1.0f;
            BlendIn = 0.5f;
            BlendOut = 0.5f;
        }
    }

    /// <summary>
    /// Shared base of the focus, parallel and restore template clips that TakeData.ParseCameraEvent
    /// creates from camera trigger events.
    /// </summary>
    [Serializable]
    public class BaseCameraTemplateClipData : BaseClipData
    {
        /// <summary>
        /// Starts with no keys; the subclasses' Reset replaces it with the config curve only when
        /// their config is loaded.
        /// </summary>
        [HideInInspector] 
        public AnimationCurve SpeedCurve = new AnimationCurve();
        [HideInInspector]
        public CameraRestoreType RestoreType = CameraRestoreType.RestoreDefault;

        /// <summary>
        /// Sets Stay instead of the field initializer's RestoreDefault. Subclasses call this first
        /// and then overwrite RestoreType from their config, if one is loaded.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();
            RestoreType = CameraRestoreType.Stay;
        }

        /// <summary>
        /// Replaces BlendIn and shifts Length by the same difference, so the rest of the clip keeps
        /// its size. For example, Length 2 and BlendIn 0.5 with SetDuration(1.5) gives BlendIn 1.5
        /// and Length 3. ParseCameraEvent calls this with a trigger's float parameter when that
        /// parameter is above zero.
        /// </summary>
        public virtual void SetDuration(float duration)
        {
            float oldIn = this.BlendIn;
            BlendIn = duration;
            Length += (duration - oldIn); 
        }
    }

    [Serializable]
    public class CameraRestoreClipData : BaseCameraTemplateClipData
    {
        /// <summary>
        /// One config shared by every restore clip, filled once by LoadCfg.
        /// </summary>
        private static CameraRestoreConfig _cfg;

        /// <summary>
        /// Loads the config synchronously only while _cfg is still null, so later calls do nothing.
        /// The as cast leaves _cfg null if the asset is of another type, and the next call then
        /// tries again. Reset can only apply config values after this has run.
        /// </summary>
        public static void LoadCfg()
        {
            if (_cfg == null)
            {
                _cfg = AssetManager.LoadSync("DungeonResource/SceneConfigs/TemplateCamera/CameraRestoreConfig.asset", typeof(CameraRestoreConfig), false, true) as CameraRestoreConfig;
            }
        }

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new CameraRestorePlayClip(play, track, this);
            return clip;
        }

        /// <summary>
        /// Without a config this keeps the base defaults: Stay and an empty curve. With one, the
        /// clip has no hold between its blends. For example, config BlendIn 0.3 and BlendOut 0.7
        /// give Length 1.0.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();

            var cfg = _cfg;
            if (!cfg)
            {
                return;
            }

            RestoreType = cfg.RestoreType;
            SpeedCurve = cfg.Curve;
            Length = cfg.BlendIn + cfg.BlendOut;

            BlendIn = cfg.BlendIn;
            BlendOut = cfg.BlendOut;
        }

        /// <summary>
        /// A restore clip takes the trigger duration on its blend-out edge instead. With BlendIn
        /// 0.3, BlendOut 0.7 and Length 1.0, SetDuration(1.2) gives BlendOut 1.2 and Length 1.5.
        /// </summary>
        public override void SetDuration(float duration)
        {
            float oldOut = this.BlendOut;
            BlendOut = duration;
            Length += (duration - oldOut); 
        }
    }

    /// <summary>
    /// Template clip that focuses on a battle target picked by type, side, only-self flag and
    /// transform name, at a horizontal distance and focus angle.
    /// </summary>
    [Serializable]
    public class CameraFocusClipData : BaseCameraTemplateClipData
    {

        [HideInInspector]
        public BattleTargetType TargetType;

        [HideInInspector]
        public BattleTargetSide TargetSide; 
            
        [HideInInspector]
        public bool OnlySelf; 

        [HideInInspector]
        public string TransformName; 

        [HideInInspector]
        public Vector3 PositionOffset; 

        [HideInInspector]
        public float HorizontalDistance;

        [HideInInspector]
        public float FocusAngle;
        
        /// <summary>
        /// Config shared by every focus clip, filled once by LoadCfg.
        /// </summary>
        private static CameraFocusConfig _cfg;

        /// <summary>
        /// Same lazy load as the restore config: it loads only while _cfg is null, and a load that
        /// yields null is tried again on the next call.
        /// </summary>
        public static void LoadCfg()
        {
            if (_cfg == null)
            {
                _cfg = AssetManager.LoadSync("DungeonResource/SceneConfigs/TemplateCamera/CameraFocusConfig.asset", typeof(CameraFocusConfig), false, true) as CameraFocusConfig;
            }
        }

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new CameraFocusPlayClip(play, track, this);
            return clip;
        }

        /// <summary>
        /// Length adds the config's MiddleTime as a hold between the blends. For example, BlendIn
        /// 0.5, MiddleTime 1 and BlendOut 0.5 give Length 2. PositionOffset is not taken from the
        /// config and stays at its previous value.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();
            
            var cfg = _cfg;
            if (!cfg)
            {
                return;
            }

            RestoreType = cfg.RestoreType;
            SpeedCurve = cfg.Curve;
            Length = cfg.BlendIn + cfg.BlendOut + cfg.MiddleTime;

            BlendIn = cfg.BlendIn;
            BlendOut = cfg.BlendOut;

            TargetType = cfg.TargetType;
            TargetSide = cfg.TargetSide;
            OnlySelf = cfg.OnlySelf;
            TransformName = cfg.TransformName;
            HorizontalDistance = cfg.HorizontalDistance;
            FocusAngle = cfg.FocusAngle;
        }
    }

    /// <summary>
    /// Template clip that moves between a "from" target and a "to" target, each picked by type,
    /// side, only-self flag, transform name and position offset.
    /// </summary>
    [Serializable]
    public class CameraParallelClipData : BaseCameraTemplateClipData
    {
        [HideInInspector]
        public BattleTargetType FromTargetType;

        [HideInInspector]
        public BattleTargetSide FromTargetSide;
        
        [HideInInspector]
        public bool FromOnlySelf;
        
        [HideInInspector]
        public string FromTransformName;
        
        [HideInInspector]
        public Vector3 FromPositionOffset;
        
        [HideInInspector]
        public BattleTargetType ToTargetType;
        
        [HideInInspector]
        public BattleTargetSide ToTargetSide;
            
        [HideInInspector]
        public bool ToOnlySelf;
        
        [HideInInspector]
        public string ToTransformName;
        
        [HideInInspector]
        public Vector3 ToPositionOffset;
        
        private static CameraParallelConfig _cfg;



        /// <summary>
        /// Lazy load as for the other templates: it loads only while _cfg is null.
        /// </summary>
        public static void LoadCfg()
        {
            if (_cfg == null)
            {
                _cfg = AssetManager.LoadSync("DungeonResource/SceneConfigs/TemplateCamera/CameraParallelConfig.asset", typeof(CameraParallelConfig), false, true) as CameraParallelConfig;
            }
        }
        
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new CameraParallelPlayClip(play, track, this);
            return clip;
        }

        /// <summary>
        /// Length is blend in plus blend out with no hold. Both position offsets are left
        /// untouched, because only the target selection fields are copied from the config.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();
            
            var cfg = _cfg;
            if (!cfg)
            {
                return;
            }

            RestoreType = cfg.RestoreType;
            SpeedCurve = cfg.Curve;
            Length = cfg.BlendIn + cfg.BlendOut;

            BlendIn = cfg.BlendIn;
            BlendOut = cfg.BlendOut;

            FromTargetType = cfg.FromTargetType;
            FromTargetSide = cfg.FromTargetSide;
            FromOnlySelf = cfg.FromOnlySelf;
            FromTransformName = cfg.FromTransformName;
            

            ToTargetType = cfg.ToTargetType;
            ToTargetSide = cfg.ToTargetSide;
            ToOnlySelf = cfg.ToOnlySelf;
            ToTransformName = cfg.ToTransformName;
        }
    }

    /// <summary>
    /// Clip that attaches the camera according to AttachData. Reset gives one second with 0.5
    /// second blends on each side.
    /// </summary>
    [Serializable]
    public class AttachCameraClipData : BaseClipData
    {
        [HideInInspector]
        public CameraAttachData AttachData;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new CameraAttachPlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();

            Length = 1.0f;
            BlendIn = 0.5f;
            BlendOut = 0.5f;
        }
    }

    /// <summary>
    /// Settings used by AttachCameraClipData.
    /// </summary>
    [Serializable]
    public class CameraAttachData
    {
        public string SourcePosString;

        public bool IsRestorePosition;

        /// <summary>
        /// Range only limits the inspector slider; values assigned in code are not clamped.
        /// </summary>
        [Range(1, 179 )] 
        public float FOV = 60;

        public CameraRestoreType RestoreType = CameraRestoreType.RestoreDefault;
    }

    /// <summary>
    /// 摄像机震动剪辑
    /// </summary>
    [Serializable]
    [Obsolete]
    public class RFX4_CameraShakeData : BaseClipData
    {
        /// <summary>
        /// Curve defaults to easing from 1 at time 0 down to 0 at time 1.
        /// </summary>
        public AnimationCurve ShakeCurve = AnimationCurve.EaseInOut(0, 1, 1, 0); //震动曲线

        public float Duration = 2f; //时间
        public float Speed = 22f; //摇动速度 Shake speed
        public float Magnitude = 1f; //摇动级别 Shake magnitude
        public float DistanceForce = 100f; //力距离，衰减速度 Distance to epicenter that produces shake with full magnitude
        public float RotationDamper = 2; //损失速度

        /// <summary>
        /// Returns null, so this type never yields a play clip; RFX4_CameraShakeClipData carries
        /// the same fields and does play.
        /// </summary>
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            return null;
        }
    }

    /// <summary>
    /// Shake clip that plays through RFX4_CameraShakePlayClip. When big shake is on,
    /// TakeData.GetGroups builds copies of these and overwrites the curve, speed, magnitude,
    /// distance force and rotation damper from the shared ShakeCameraConfig.
    /// </summary>
    [Serializable]
    public class RFX4_CameraShakeClipData : BaseClipData
    {
        public AnimationCurve ShakeCurve = AnimationCurve.EaseInOut(0, 1, 1, 0); //震动曲线

        public float Duration = 2f; //时间
        public float Speed = 22f; //摇动速度 Shake speed
        public float Magnitude = 1f; //摇动级别 Shake magnitude
        public float DistanceForce = 100f; //力距离，衰减速度 Distance to epicenter that produces shake with full magnitude
        public float RotationDamper = 2; //损失速度

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new RFX4_CameraShakePlayClip(play, track, this);
            return clip;
        }
    }

    #region 事件

    /// <summary>
    /// Audio clip that posts the Wwise event named by EventName.
    /// </summary>
    [Serializable]
    public class PlayWwiseAudioData : BaseClipData
    {
        public string EventName;
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new WwiseAudioPlayClip(play, track, this);
            return clip;
        }
        
        protected override void Reset()
        {
            base.Reset();
            // Reset leaves an empty name rather than null.
            EventName = string.Empty;
        }
    }

    /// <summary>
    /// Clip whose activation behaviour is chosen by an ActivePlayClip.EType value.
    /// </summary>
    [Serializable]
    public class ActiveClipData : BaseClipData
    {
        public ActivePlayClip.EType Type;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new ActivePlayClip(play, track, this);
            return clip;
        }
    }

    /// <summary>
    /// Time control clip. TakeData.GetRealTime reads its StartTime, Length, BlendIn, BlendOut and
    /// TimeScale to turn timeline time into real time.
    /// </summary>
    [Serializable]
    public class TimeControlClipData : BaseClipData
    {
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new TimeControlPlayClip(play, track, this);
            return clip;
        }

        /// <summary>
        /// Neutral defaults: one second, no blends, and TimeScale 1, so a fresh clip does not
        /// change the passage of time.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();

            Length = 1f;
            BlendIn = 0f;
            BlendOut = 0f;

            TimeScale = 1;
        }
    }

    /// <summary>
    /// Trail clip drawn between two named points with a material and color.
    /// </summary>
    [Serializable]
    public class TrailClipData : BaseClipData
    {
        public string StartPointName;
        public string EndPointName;
        public Material Material;
        public int MaxFrame = 14;
        public int Granularity = 40;
        public Color Color = Color.white;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new TrailPlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();
            
            Length = 1f;
        }
    }

    /// <summary>
    /// Movement settings shared by FancyMoveClipData and WalkClipData. They describe a source and a
    /// destination, each chosen by target type, side, position string and offsets, plus a move
    /// type, control points and a speed curve.
    /// </summary>
    [Serializable]
    public class MoveConfig
    {
        [HideInInspector]
        public bool Attach;
        [HideInInspector]
        public bool Move;
        [HideInInspector]
        public bool HoldInMove;
        [HideInInspector]
        public bool Follow;
        [HideInInspector]
        public bool SourceIgnoreRange;
        [HideInInspector]
        public bool DestinationIgnoreRange;

        [HideInInspector]
        public BattleTargetType SourceType;

        [HideInInspector]
        public BattleTargetSide SourceSide;

        [HideInInspector]
        public string SourcePosString;

        [HideInInspector]
        public bool CanSourcePosStringModifiedFromScript;
        
        [HideInInspector]
        public bool IsNeedOffsetMovePoint;
        
        [HideInInspector]
        public bool IngnoreScale = true;

        [HideInInspector]
        public bool SourceOnlySelf = true;

        [HideInInspector]
        public Vector3 SourcePositionOffset;
        
        [HideInInspector]
        public Vector3 SourceRotationOffset;

        [HideInInspector]
        public BattleTargetType DestinationType;

        [HideInInspector]
        public BattleTargetSide DestinationSide;

        [HideInInspector]
        public string DestinationPosString = null;

        [HideInInspector]
        public bool DestinationOnlySelf = true;

        [HideInInspector]
        public Vector3 DestinationPositionOffset;
        
        [HideInInspector]
        public Vector3 DestinationRotationOffset;

        [HideInInspector]
        public bool UseSpotDirection = true;

        [HideInInspector]
        public EMoveType MoveType;

        /// <summary>
        /// This length belongs to the move settings and is separate from the clip's own Length.
        /// </summary>
        [HideInInspector]
        public float Length = 1f;

        /// <summary>
        /// The first control point is placed in source space and the second in destination space,
        /// each one unit up.
        /// </summary>
        [HideInInspector]
        public MoveCtlPoint CtrlPoint0 = new MoveCtlPoint { SpaceType = EMovePointSpaceType.Source, Position = Vector3.up };

        [HideInInspector]
        public MoveCtlPoint CtrlPoint1 = new MoveCtlPoint { SpaceType = EMovePointSpaceType.Destination, Position = Vector3.up };

        [HideInInspector]
        public AnimationCurve SpeedCurve = new AnimationCurve();
    }

    /// <summary>
    /// Clip that moves the Asset object using MoveConfig, starting from scale InitScale.
    /// </summary>
    [Serializable]
    public class FancyMoveClipData : BaseClipData
    {
        [HideInInspector]
        public GameObject Asset;

        [HideInInspector]
        public bool ForBalckScreen = false;
        
        [HideInInspector]
        public MoveConfig MoveConfig = new MoveConfig();

        [HideInInspector]
        public Vector3 InitScale = Vector3.one;

        [HideInInspector]
        public float StopEarly = 0.2f;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new FancyMovePlayClip(play, track, this);
            return clip;
        }
    }

    /// <summary>
    /// Walk clip that names another take through the TakePlayClipAttribute-marked string and moves
    /// using MoveConfig.
    /// </summary>
    [Serializable]
    public class WalkClipData : BaseClipData
    {
        [TakePlayClipAttribute(typeof(TakePlayClip))]
        public string TakePlay;
          
        [HideInInspector]
        public MoveConfig MoveConfig = new MoveConfig();

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new WalkPlayClip(play, track, this);
            return clip;
        }
    }
    #endregion
    #region 剧情演出事件
    /// <summary>
    /// Plot actor move between a start pose and an end pose along a simple path. BeginWithCurrent
    /// and LookAhead flags go with it, and Reset gives a three second clip.
    /// </summary>
    [Serializable]
    public class PlotActorMoveClipData : BaseClipData
    {
        [HideInInspector]
        public GameObject Asset;

        [HideInInspector]
        public bool BeginWithCurrent = false;
        
        [HideInInspector]
        public Vector3 StartPoint;
        
        [HideInInspector]
        public Vector3 StartRotation;
        
        [HideInInspector]
        public Vector3 EndPoint;
        
        [HideInInspector]
        public Vector3 EndRotation;

        [HideInInspector]
        public bool ForBalckScreen = false;
        
        [HideInInspector]
        public MoveDirection Direction = MoveDirection.UseMoveDirection;
        
        /// <summary>
        /// Unlike MoveConfig, both control points default to world space.
        /// </summary>
        [HideInInspector]
        public SimplePathControlPointData ControlPointData = new SimplePathControlPointData();
        
        [HideInInspector]
        public bool LookAhead = true;
        
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new PlotActorMovePlayClip(play, track, this);
            return clip;
        }
        
        protected override void Reset()
        {
            base.Reset();

            Length = 3f;
        }
    }
    
    /// <summary>
    /// Clip that sets the plot actor to Layer, with IncludeEffect defaulting to true. Reset gives
    /// one second.
    /// </summary>
    [Serializable]
    public class PlotActorModifyLayerClipData : BaseClipData
    {
        [HideInInspector]
        public int Layer;

        [HideInInspector]
        public bool IncludeEffect = true;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new PlotActorModifyLayerPlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();

            Length = 1f;
        }
    }

    /// <summary>
    /// Fade clip of type FadeType, using black unless changed. Reset gives 2.5 seconds.
    /// </summary>
    [Serializable]
    public class PlotFadeClipData : BaseClipData
    {
        public FadeType FadeType;
        public Color FadeColor = Color.black;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            return new PlotFadePlayClip(play, track, this);
        }

        protected override void Reset()
        {
            base.Reset();
            Length = 2.5f;
        }
    }

    /// <summary>
    /// Abstract dialogue clip with no CreatePlay of its own. DialogueID starts at -1, and Reset
    /// gives three seconds.
    /// </summary>
    [Serializable]
    public abstract class PlotDialogueClipData : BaseClipData
    {
        [HideInInspector]
        public int DialogueID = -1;

        protected override void Reset()
        {
            base.Reset();

            Length = 3f;
        }
    }
    /// <summary>
    /// Clipper clip played by PlotClipperPlayClip.
    /// </summary>
    [Serializable]
    public class PlotClipperClipData : BaseClipData
    {
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            return new PlotClipperPlayClip(play, track, this);
        }
        /// <summary>
        /// Sets only the length and blend times: three seconds, with 0.1 second blends on each
        /// side.
        /// </summary>
        protected override void Reset()
        {
            Length = 3f;
            BlendIn = 0.1f;
            BlendOut = 0.1f;
        }
    }
    /// <summary>
    /// Path settings for PlotActorMoveClipData: a move type, two control points that start in world
    /// space one unit up, and a speed curve with no keys.
    /// </summary>
    [Serializable]
    public class SimplePathControlPointData
    {
        [HideInInspector]
        public EMoveType MoveType;
        
        [HideInInspector]
        public MoveCtlPoint CtrlPoint0 = new MoveCtlPoint { SpaceType = EMovePointSpaceType.World, Position = Vector3.up };

        [HideInInspector]
        public MoveCtlPoint CtrlPoint1 = new MoveCtlPoint { SpaceType = EMovePointSpaceType.World, Position = Vector3.up };
        
        [HideInInspector]
        public AnimationCurve SpeedCurve = new AnimationCurve();
    }

    #endregion
    /// <summary>
    /// Control point whose Position is read in the space named by SpaceType.
    /// </summary>
    [Serializable]
    public class MoveCtlPoint
    {
        public EMovePointSpaceType SpaceType;
        public Vector3 Position;
    }

    /// <summary>
    /// Identifies one component by its exact type and by its position among components of that
    /// type, together with the enabled state to apply.
    /// </summary>
    [Serializable]
    public class BehaviourData
    {
        /// <summary>
        /// 组件类型
        /// </summary>
        [HideInInspector]
        public Type ComponentType;
        
        /// <summary>
        /// 组件索引
        /// </summary>
        [HideInInspector]
        public int ComponentIndex;

        /// <summary>
        /// 是否启用组件
        /// </summary>
        [HideInInspector]
        public bool Enabled = true;

        /// <summary>
        /// 获取组件
        /// </summary>
        public static Behaviour GetBehaviour(Behaviour[] behaviours, Type type, int index)
        {
            // Scans the array in order and counts only elements whose runtime type equals the
            // given type. It returns the element whose zero-based count equals index, or null when
            // there are too few matches. For example, [Light, Camera, Light] with Light and index
            // 1 returns the third element.
            Behaviour behaviour = null;

            var behaviourIndex = 0;
            for (var i = 0; i < behaviours.Length; i++)
            {
                // An exact type comparison, so subclasses of the requested type are neither
                // matched nor counted.
                if (behaviours[i].GetType() == type)
                {
                    if (behaviourIndex == index)
                    {
                        behaviour = behaviours[i];
                        break;
                    }
                    else
                    {
                        behaviourIndex++;
                    }
                }
            }

            return behaviour;
        }
    }

    /// <summary>
    /// Clip that applies BehaviourData to the bound object. Reset gives one second.
    /// </summary>
    [Serializable]
    public class BehaviourStateClipData : BaseClipData
    {
        [HideInInspector]
        public BehaviourData BehaviourData;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new BehaviourStatePlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();

            Length = 1f;
        }
    }

    /// <summary>
    /// Behaviour state clip that applies to battle targets chosen by side and only-self flag,
    /// played by TargetBehaviourStatePlayClip.
    /// </summary>
    [Serializable]
    public class TargetBehaviourStateClipData : BehaviourStateClipData
    {
        [HideInInspector]
        public BattleTargetSide TargetSide;

        [HideInInspector]
        public bool TargetOnlySelf = true;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new TargetBehaviourStatePlayClip(play, track, this);
            return clip;
        }
    }

    /// <summary>
    /// Clip that switches the bound object to Layer. Unlike the target variant, the layer shows in
    /// the default inspector.
    /// </summary>
    [Serializable]
    public class ModifyLayerClipData : BaseClipData
    {
        public int Layer;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new ModifyLayerPlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();

            Length = 1f;
        }
    }

    /// <summary>
    /// Layer change for battle targets. It defaults to all sides, only-self, and effects included.
    /// </summary>
    [Serializable]
    public class TargetModifyLayerClipData : BaseClipData
    {
        [HideInInspector]
        public int Layer;

        [HideInInspector]
        public BattleTargetSide TargetSide = BattleTargetSide.All;

        [HideInInspector]
        public bool TargetOnlySelf = true;

        [HideInInspector]
        public bool IncludeEffect = true;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new TargetModifyLayerPlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();

            Length = 1f;
        }
    }

    /// <summary>
    /// Black screen clip. The DefaultAsset attribute names the material asset path, and Reset gives
    /// one second with 0.1 second blends.
    /// </summary>
    [Serializable]
    public class BlackScreenClipData : BaseClipData
    {
        [DefaultAsset("Assets/Asset/Material/TakeBlackScreen.mat", typeof(Material))]
        public Material Material;

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new BlackScreenPlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();

            Length = 1f;
            BlendIn = 0.1f;
            BlendOut = 0.1f;
        }
    }

    /// <summary>
    /// One keyframe of a MoveToClipData path: when to arrive, which side and target index, how to
    /// interpolate, and an offset in global or local space.
    /// </summary>
    [Serializable]
    public class MoveToPointData
    {
        public enum InterpolationType
        {
            Linear,
            Bezier,
        }

        public enum PositionType
        {
            Global,
            Local,
        }

        public enum TargetType
        {
            None,
            Spot,
            Actor,
            Transform
        }

        /// <summary>
        /// 关键时间点
        /// </summary>
        [Tooltip("时间关键点")]
        public float Time;
        
        /// <summary>
        /// 阵营
        /// </summary>
        [Tooltip("阵营类型")]
        public BattleTargetSide Side;
        
        /// <summary>
        /// 目标索引
        /// </summary>
        [Tooltip("目标索引")]
        public int TargetIndex;

        [Tooltip("移动类型")] public InterpolationType MoveType = InterpolationType.Linear;

        /// <summary>
        /// The ConditionalField attribute ties SlotName to Target being Transform.
        /// </summary>
        [Tooltip("挂点名称")]
        [ConditionalField("Target", TargetType.Transform)]
        public string SlotName;

        /// <summary>
        /// 坐标关系
        /// </summary>
        [Tooltip("相对类型")]
        public PositionType Position = PositionType.Local;

        [Tooltip("目标类型")]
        public TargetType Target = TargetType.Actor;

        [Tooltip("偏移")]
        public Vector3 Offset = Vector3.zero;
        /// <summary>
        /// An auto-property rather than a field, so Unity's serializer does not store it; it holds
        /// only values set in code at run time.
        /// </summary>
        public int Index { get; set; }
    }


    /// <summary>
    /// Moves along MovePoints, optionally following rotation, and names another take through the
    /// TakePlayClipAttribute-marked string.
    /// </summary>
    [Serializable]
    public class MoveToClipData : BaseClipData
    {
        [Tooltip("是否允许角度跟随")] 
        public bool FollowRotation;

        [TakePlayClipAttribute(typeof(TakePlayClip))]
        public string TakePlay;
        
        public MoveToPointData[] MovePoints;
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new MoveToPlayClip(play, track, this);
            return clip;
        }

        /// <summary>
        /// Length is set before the array is built so that the second point's Time picks up 0.5.
        /// Reversing the two steps would give that point the previous Length.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();
            Length = 0.5f;
            MovePoints = new[] 
            { 
                new MoveToPointData() { Time = 0}, 
                new MoveToPointData() { Time = Length}
            };
        }
    }

    /// <summary>
    /// Time scale clip. ScaleEnum multiplies or replaces the scale, and ScopeEnum applies it
    /// globally or to the current take only.
    /// </summary>
    [Serializable]
    public class TimeScaleClipData : BaseClipData
    {
        public enum ScaleType
        {
            Multiply,
            Assignment,
        }
        public enum ScopeType
        {
            Global,
            Take
        }
        [Tooltip("缩放模式 Multiply 相乘 Assignment 赋值")]
        public ScaleType ScaleEnum;
        [Tooltip("缩放作用域 Global 全局 Take 当前Take")]
        public ScopeType ScopeEnum = ScopeType.Take;
        
        
        /// <summary>
        /// GlobalScale is limited to 0–5 by the inspector slider only.
        /// </summary>
        [Range(0,5)]
        public float GlobalScale = 1;

        

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new TimeScalePlayClip(play, track, this);
            return clip;
        }
        protected override void Reset()
        {
            base.Reset();
            Length = 0.5f;
        }
    }

    /// <summary>
    /// Radial blur clip with strength, radius and a center, each limited by an inspector slider.
    /// The center starts at 0.5, 0.5.
    /// </summary>
    [Serializable]
    public class RadialBlurClipData : BaseClipData
    {
        [Tooltip("强度")]
        [Range(0.0f,10f)]
        public float Strength = 7;
        [Tooltip("半径")]
        [Range(0.0f,1f)]
        public float Radius = 0.3f;
        [Tooltip("中心X")]
        [Range(0.0f,1f)]
        public float CenterX = 0.5f;
        [Tooltip("中心Y")]
        [Range(0.0f,1f)]
        public float CenterY = 0.5f;
        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            var clip = new RadialBlurPlayClip(play, track, this);
            return clip;
        }
    }
}
