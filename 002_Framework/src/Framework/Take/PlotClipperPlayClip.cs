/*
 * Plot clip whose length and blend-in and blend-out times come directly from its
 * PlotClipperClipData; entering runs only the base clip logic.
 */
namespace Framework.Take
{
    public class PlotClipperPlayClip : TakePlayClip
    {
        public PlotClipperPlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        private PlotClipperClipData _data { get { return (PlotClipperClipData)ClipData; } }

        public override float Length { get { return _data.Length; } }

        protected override float blend_in
        {
            get { return _data.BlendIn; }
        }

        protected override float blend_out
        {
            get { return _data.BlendOut; }
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }
    }
}
