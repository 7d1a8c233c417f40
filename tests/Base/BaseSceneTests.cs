/*
 * Tests scene components and GameObject extensions. SceneLight writes ambient and light values
 * into global shader vectors, and Attach places a child relative to a parent. The effect helpers
 * pause, resume and hide particle and animation children, and Transition2Destroy moves an object
 * and then destroys it. Frames are driven by EngineLoop, and each test destroys what it creates.
 */
using Norribex;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BaseSceneTests
    {
        public BaseSceneTests() { TestEnvironment.Start(); }

        /// <summary>
        /// Compares within 1e-4 because the vectors come from float math; Vector3 arguments convert
        /// to Vector4 with w 0.
        /// </summary>
        static void Near(Vector4 expected, Vector4 actual) { Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual); }

        [Fact]
        public void SceneLight_DefaultsThenPerFrame()
        {
            // Running the BeforeSceneLoad initializers sets the default vertical light direction
            // to (0, 0.70711, -0.70711), a 45 degree vector.
            EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.BeforeSceneLoad, typeof(Main).Assembly);
            Near(new Vector4(0f, 0.70711f, -0.70711f, 0f), Shader.GetGlobalVector("_Scene_VerticalLight_Dir"));

            var light = new GameObject("vertical").AddComponent<Light>();
            (light.color, light.intensity) = (new Color(1f, 0.5f, 0f, 1f), 2f);
            light.transform.rotation = Quaternion.Euler(90f, 0f, 0f);   // pointing down
            var scene_light = new GameObject("scene-light").AddComponent<global::SceneLight>();
            (scene_light.AmbientColor, scene_light.VerticalLight) = (new Color(0.1f, 0.2f, 0.3f, 1f), light);
            EngineLoop.Frame();
            Near(new Vector4(0.1f, 0.2f, 0.3f, 1f), Shader.GetGlobalVector("_Scene_Ambient_Color"));
            // The RGB is the colour times intensity, (1,0.5,0)*2 = (2,1,0), and w carries the
            // intensity 2.
            Near(new Vector4(2f, 1f, 0f, 2f), Shader.GetGlobalVector("_Scene_VerticalLight_Color"));
            // The light points down, with forward (0,-1,0), and the stored direction is its
            // opposite, (0,1,0).
            Near(new Vector4(0f, 1f, 0f, 0f), Shader.GetGlobalVector("_Scene_VerticalLight_Dir"));
            Near(new Vector4(0f, 0.70711f, 0.70711f, 0f), Shader.GetGlobalVector("_Scene_HorizontalLight_Dir"));   // no light: default stays

            Object.DestroyImmediate(scene_light.gameObject);
            Object.DestroyImmediate(light.gameObject);
            // Rerun so the default shader vectors are back for other tests.
            EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.BeforeSceneLoad, typeof(Main).Assembly);
        }

        [Fact]
        public void Attach_OffsetRotationScale_Detach()
        {
            var parent = new GameObject("parent");
            parent.transform.SetPositionAndRotation(new Vector3(1, 2, 3), Quaternion.Euler(0, 90, 0));
            parent.transform.localScale = new Vector3(2, 2, 2);
            var child = new GameObject("child");
            // The parent's 90 degree yaw turns the offset (1,0,0) into (0,0,-1), which is added
            // unscaled: (1,2,3)+(0,0,-1) = (1,2,2). The requested scale of 4 is a world scale, so
            // under the parent's scale of 2 the local scale is 2.
            child.Attach(parent, EntityAttachFlag.Attach | EntityAttachFlag.LocalPosition | EntityAttachFlag.UseRotation
                | EntityAttachFlag.OffsetRotation | EntityAttachFlag.UseScale, new Vector3(1, 0, 0), Quaternion.identity, new Vector3(4, 4, 4));
            Assert.Same(parent.transform, child.transform.parent);
            Near(new Vector3(1, 2, 2), child.transform.position);
            // With an identity offset rotation, the child takes the parent's rotation.
            Assert.True(Quaternion.Angle(parent.transform.rotation, child.transform.rotation) < 0.01f);
            Assert.Equal(new Vector3(2, 2, 2), child.transform.localScale);

            // Detach wins; the offset is added in world axes and the world scale is kept.
            child.Attach(parent, EntityAttachFlag.Attach | EntityAttachFlag.Detach, new Vector3(1, 0, 0), Quaternion.identity, Vector3.one);
            Assert.Null(child.transform.parent);
            // The child was at (1,2,2); adding (1,0,0) gives (2,2,3). Its local scale becomes the
            // world scale of 4 it had under the parent.
            Near(new Vector3(2, 2, 3), child.transform.position);
            Assert.Equal(new Vector3(4, 4, 4), child.transform.localScale);
            Object.DestroyImmediate(parent);
            Object.DestroyImmediate(child);
        }

        [Fact]
        public void Effect_PauseResumeDisappear()
        {
            var effect = new GameObject("effect");
            var particles = new GameObject("particles").AddComponent<ParticleSystem>();
            particles.transform.parent = effect.transform;
            // Pause and Resume reach a particle system on a child object.
            effect.Pause();
            Assert.True(particles.isPaused);
            effect.Resume();
            Assert.True(particles.isPlaying);
            effect.Disappear(false, false);   // no live particle: hidden at once, kept for reuse
            Assert.False(effect.activeSelf);
            // With both flags set, the object is destroyed, which shows after a frame as a false
            // Unity null check.
            effect.Disappear(true, true);
            EngineLoop.Frame();
            Assert.False(effect);
        }

        [Fact]
        public void Effect_PauseResume_AnimationContinuesWhereItWasPaused()
        {
            var effect = new GameObject("effect");
            var anim = new GameObject("anim").AddComponent<Animation>();
            anim.transform.parent = effect.transform;
            anim.clip = new AnimationClip { name = "swing" };
            anim.Play();
            anim["swing"].time = 0.5f;   // partway through the clip
            effect.Pause();
            effect.Resume();
            Assert.True(anim.isPlaying);
            // Resume continues from the paused time instead of restarting at 0.
            Assert.Equal(0.5f, anim["swing"].time);
            Object.DestroyImmediate(effect);
        }

        [Fact]
        public void Transition2Destroy_MovesThenDestroys_LoopTypeEndsTheParticleLoop()
        {
            var mover = new GameObject("mover").AddComponent<Transition2Destroy>();
            (mover.Direction, mover.Speed, mover.TotalTime) = (new Vector3(1, 0, 0), 2f, 1f);
            // Speed 2 along x over four 0.25 s frames moves the object 2 units. After two more
            // frames the 1 s total has passed and the object is gone.
            EngineLoop.RunFrames(4, 0.25f);
            Near(new Vector3(2, 0, 0), mover.transform.position);
            EngineLoop.RunFrames(2, 0.25f);
            Assert.False(mover);

            var looper = new GameObject("looper").AddComponent<Transition2Destroy>();
            var loop = looper.gameObject.AddComponent<ParticleSystem>();
            (looper.TotalTime, looper.DestroyType) = (0f, Transition2Destroy.EDestroyType.DeActiveParticleLoop);
            // With zero total time and the particle-loop destroy type, the component keeps its
            // object, disables itself and turns particle looping off.
            EngineLoop.RunFrames(2);
            Assert.True(looper);
            Assert.False(looper.enabled);
            Assert.False(loop.main.loop);
            // DestoryObject removes the object by the next frame.
            ObjectUtil.DestoryObject(looper.gameObject);
            EngineLoop.Frame();
            Assert.False(looper);
        }
    }
}
