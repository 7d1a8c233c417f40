/*
 * Clip that fires one take event on entering and reports it to the take's event receiver. The
 * event is chosen by EventType, and its arguments are read from the data's typed parameter lists.
 * When the take has no receiver, nothing happens.
 */
using System.Linq;
using Framework.Battle;
using JetBrains.Annotations;

namespace Framework.Take {
    public class TriggerPlayClip : TakePlayClip {
        public TriggerPlayClip(TakePlay take_play, TakePlayTrack track, TriggerClipData data)
            : base(take_play, track, data) { }

        [NotNull]
        private TriggerClipData _data {
            get {
                return (TriggerClipData)ClipData;
            }
        }

        private bool _active_restore = false;

        public string ClipName {
            get {
                return _data.ClipName;
            }
        }

        public override float StartTime {
            get { return _data.StartTime; }
        }

        public override void OnEnter() {
            if (take_play.EventReceiver == null) {
                return;
            }

            switch (_data.EventType) {
            case TakeEventType.Hit:
                // Hit uses integer parameter 0 as the hit type and passes string parameter 0
                // along; an empty string parameter 1 means no explicit target list.
                if (string.IsNullOrEmpty(_data.GetStringParam(1))) {
                    take_play.EventReceiver.OnHit((HitType)_data.GetIntParam(0), _data.GetStringParam(0), null, take_play.HostileTargets);
                } else {
                    // Targets are semicolon-separated integers, so "2;5" gives [2, 5]. int.Parse
                    // throws on any entry that is not an integer, including an empty entry left by
                    // a trailing semicolon.
                    var targets = _data.GetStringParam(1).Split(';').Select(int.Parse).ToArray();
                    take_play.EventReceiver.OnHit((HitType)_data.GetIntParam(0), _data.GetStringParam(0), targets, take_play.HostileTargets);
                }
                break;
            case TakeEventType.TakeEnd:
                // The receiver is told before the take is ended.
                take_play.EventReceiver.OnLogicEnd(take_play);
                take_play.SetEnd();
                break;
            case TakeEventType.Blood:
                take_play.EventReceiver.OnBlood((BloodType)_data.IntParams[0]);
                break;
            case TakeEventType.QteBegin:
                break;

            case TakeEventType.HeroSpiritButtonUI:
                take_play.EventReceiver.OnFireHeroSpiritUI(_data.BoolParams[0]);
                break;
            case TakeEventType.ChangeToSpirit:
                take_play.EventReceiver.OnChangeToSpirit(_data.BoolParams[0]);
                break;
            case TakeEventType.TriggerSpiritPlayTake:
                take_play.EventReceiver.OnPlayHeroSkill(_data.BoolParams[0]);
                break;
            case TakeEventType.StunFrame:
                // StunFrame stuns every actor on the given side that is currently playing a take,
                // for FloatParams[0] seconds, and also stuns this take when BoolParams[0] is set.
                var start_actors = take_play.GetActorList((BattleTargetSide)_data.IntParams[0], false);
                for (int i=0; i< start_actors.Count; i++) {
                    if(start_actors[i].CurrentTake != null) {
                        start_actors[i].CurrentTake.StartStun(_data.FloatParams[0]);
                    }
                }

                if (_data.BoolParams[0]) {
                    take_play.StartStun(_data.FloatParams[0]);
                }

                break;
            case TakeEventType.Wait:
                // In the editor the take keeps running, but the receiver is still notified.
                if(!take_play.IsEditor) {
                    take_play.Pause();
                }
                take_play.EventReceiver.OnWait(take_play);
                break;
            }
        }
    }
}
