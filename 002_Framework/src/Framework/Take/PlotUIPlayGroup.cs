/*
 * Plot group for UI that binds no take actor; its enter, exit and interrupt overrides only run the
 * base behavior.
 */
namespace Framework.Take {
    public class PlotUIPlayGroup : TakePlayGroup {
        public PlotUIPlayGroup(TakePlay take_play, TakeGroupData data ) : base(take_play, data){}
        
        public override void OnEnter() {
            base.OnEnter();
        }
        
        public override void OnExit() {
            base.OnExit();
        }
        
        public override void OnInterrupt() {
            base.OnInterrupt();
        }

        public override ITakeActor TakeActor {
            get { return null; }
        }
    }
}
