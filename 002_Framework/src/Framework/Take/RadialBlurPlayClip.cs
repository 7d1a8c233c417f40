/*
 * Puts a radial blur component on the take camera for the clip's span, pushes the clip's strength,
 * radius and center into its material, and removes it on exit, interrupt or destroy.
 */
using UnityEngine;

namespace Framework.Take
{
    public class RadialBlurPlayClip : TakePlayClip
    {
        public RadialBlurMonoBehaviour Radial;

        public RadialBlurPlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        public RadialBlurClipData RadialData
        {
            get
            {
                return ClipData as RadialBlurClipData;
            }
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Placed on the take camera so that its OnRenderImage runs for that camera's output.
            Radial = take_play.TakeCamera.GetAddComponent<RadialBlurMonoBehaviour>();

            Radial.SetFloat(RadialBlurMonoBehaviour.SampleStrength, RadialData.Strength);
            Radial.SetFloat(RadialBlurMonoBehaviour.Radius, RadialData.Radius);
            // The center is set only on entry, while strength and radius are refreshed every
            // update, so only those two follow changes to the clip data during playback.
            Radial.SetFloat(RadialBlurMonoBehaviour.CenterX, RadialData.CenterX);
            Radial.SetFloat(RadialBlurMonoBehaviour.CenterY, RadialData.CenterY);
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            Radial.SetFloat(RadialBlurMonoBehaviour.SampleStrength, RadialData.Strength);
            Radial.SetFloat(RadialBlurMonoBehaviour.Radius, RadialData.Radius);
        }

        public override void OnExit()
        {
            base.OnExit();
            _DestroyRadial();
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();
            _DestroyRadial();
        }

        void _DestroyRadial()
        {
            // Unity's bool test on Radial is false when it was never set or has been destroyed, so
            // this can be reached from exit, interrupt and destroy alike.
            if (Radial)
            {
                Object.Destroy(Radial);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _DestroyRadial();
        }
    }
}
