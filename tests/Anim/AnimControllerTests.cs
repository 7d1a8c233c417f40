/*
 * Checks the rider-and-mount controller, replay of an animator state on enable, clip-wrapper
 * weights and baked morph playback. Each test builds objects under a per-test root and steps
 * EngineLoop frames. AnimKit starts the test environment and creates components on children of
 * _root; on Dispose it destroys that root and restores UNITY_DATA_PATH. Its Prefab helper points
 * UNITY_DATA_PATH at a test folder holding an empty prefab file, then loads that file through
 * Resources.
 */
using System;
using System.IO;
using System.Reflection;
using Framework;
using Framework.PlayerAnimationManager;
using UnityEngine;
using Xunit;

namespace Tests;

public abstract class AnimKit : IDisposable
{
    protected readonly GameObject _root = new GameObject("anim_root");
    readonly string _data_path;

    protected const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static;

    protected AnimKit()
    {
        TestEnvironment.Start();
        _data_path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");   // after Start, which sets it
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", _data_path);
        UnityEngine.Object.DestroyImmediate(_root);
    }

    /// <summary>
    /// The initializer parents the new object to _root, so Dispose removes it too.
    /// </summary>
    protected T Add<T>(string name) where T : Component => new GameObject(name) { transform = { parent = _root.transform } }.AddComponent<T>();

    // Resources serves a prefab file as a blank template, which the test fills as the asset would be.
    protected static GameObject Prefab(string path)
    {
        var data = Path.Combine(TestEnvironment.Root, "AnimData");
        Directory.CreateDirectory(Path.Combine(data, "Resources", Path.GetDirectoryName(path)));
        File.WriteAllText(Path.Combine(data, "Resources", path + ".prefab"), "");
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data);
        return (GameObject)Resources.Load(path);
    }
}

public class AnimControllerTests : AnimKit
{
    static int State(Animator a) => a.GetCurrentAnimatorStateInfo(0).shortNameHash;

    [Fact]
    public void Rider_MountFromSource_SitsOnRoleP_MountMovesRiderIdles()
    {
        var mount = Prefab("Mount/Horse");
        // The template may come back already filled from an earlier load, and the guard adds the
        // Animator and Role-P only once.
        if (mount.transform.childCount == 0)
            new GameObject("Role-P") { transform = { parent = mount.AddComponent<Animator>().transform, localPosition = new Vector3(0, 1.5f, 0) } };
        var rider = Add<Animator>("rider");
        var person = _root.AddComponent<BasePersonController>();
        person.Init(rider.transform);
        person.LoadMount(true, "");   // no mount source: logged, nothing loaded
        // One child means only the rider: the empty source added nothing under the root.
        Assert.Equal(1, _root.transform.childCount);

        person.LoadMount(true, "Mount/Horse.prefab");
        var horse = rider.transform.parent.parent.GetComponent<Animator>();
        Assert.Equal("Role-P", rider.transform.parent.name);
        Assert.Equal(new Vector3(0, 1.5f, 0), rider.transform.position);
        person.SetMoving();
        Assert.True(horse.GetBool("IsMoving"));
        // The mount plays Move while the rider's own IsMoving stays false, so a mounted rider
        // idles.
        Assert.Equal(Animator.StringToHash("Move"), State(horse));
        Assert.False(rider.GetBool("IsMoving"));
        person.BeginOpen();
        person.TriggerEndOpen();
        Assert.True(horse.GetBool("IsOpen"));
        Assert.True(rider.GetBool("IsOpen"));
        // One 0.02 s frame clears IsOpen on both animators.
        EngineLoop.Frame(0.02f);
        Assert.False(horse.GetBool("IsOpen"));
        Assert.False(rider.GetBool("IsOpen"));

        person.LoadMount(false);   // on foot: mount hidden, rider walks
        person.SetMoving();
        Assert.False(horse.gameObject.activeSelf);
        Assert.Same(_root.transform, rider.transform.parent);
        Assert.True(rider.GetBool("IsMoving"));
    }

    [Fact]
    public void Person_FacingAngleTurnsAboutY_DismountWithoutAnyMountKeepsRider()
    {
        var rider = Add<Animator>("rider");
        var person = _root.AddComponent<BasePersonController>();
        person.Init(rider.transform);
        person.SetDirectlyDir(90f);
        // Compared by distance with a 1e-3 tolerance, since angles read back from the rotation
        // need not be exactly 90.
        Assert.True((new Vector3(0, 90, 0) - _root.transform.eulerAngles).magnitude < 1e-3f);
        person.LoadMount(false);   // never mounted: nothing to load or hide
        Assert.Same(_root.transform, rider.transform.parent);
    }

    [Fact]
    public void PlayDefaultAnimationOnEnable_ReplaysCurrentState()
    {
        var animator = Add<Animator>("door");
        animator.Play("Open");
        // Open is set before the component exists; toggling the object runs its enable handling,
        // which must play Open again.
        animator.gameObject.AddComponent<PlayDefaultAnimationOnEnable>();
        animator.gameObject.SetActive(false);
        animator.gameObject.SetActive(true);
        Assert.Equal(Animator.StringToHash("Open"), State(animator));
    }

    static AnimationClip Clip(float length, bool loop)
    {
        var clip = new AnimationClip { wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
        // These clips have no curves, so the length is written straight into AnimationClip's
        // private m_Length.
        typeof(AnimationClip).GetField("m_Length", Hidden).SetValue(clip, length);
        return clip;
    }

    [Fact]
    public void ClipWrapper_FadeOutFromClipEnd_EndedClipCallsBack()
    {
        // A 1000 s one-shot clip with a 2000 s blend-out is fading from the start; the 0.00001 s
        // autodelete clip is over after the 1 ms sleep.
        var fade_out = AnimationClipWrapper.Create(null, new clipdata { clip = Clip(1000f, false), blendout = 2000f });
        var flash = AnimationClipWrapper.Create(null, new clipdata { clip = Clip(0.00001f, false), autodelete = true });
        var ended = false;
        flash.SetAction(() => ended = true);
        // No engine frame runs, so the time the wrappers see passing comes from this real sleep.
        System.Threading.Thread.Sleep(1);
        fade_out.UpdateWeight();
        flash.UpdateWeight();
        // less time left than the fade-out: time left / fade-out
        Assert.InRange(fade_out.Weight, 0.49f, 0.5f);
        Assert.True(ended);
    }

    [Fact]
    public void Morph_SetupBakesFrameSets_UpdateBlendsThroughGlobalWeight()
    {
        var source = Add<Animator>("source");
        source.transform.position = new Vector3(5, 0, 0);
        var skin = source.gameObject.AddComponent<SkinnedMeshRenderer>();
        skin.sharedMesh = new Mesh { vertices = new Vector3[3], normals = new Vector3[3], uv = new Vector2[3], triangles = new[] { 0, 1, 2 } };
        var clip = ScriptableObject.CreateInstance<MorphClip>();
        clip.Clip = Clip(1.4f, true);
        // Seven frames 0.2 s apart cover the 1.4 s looping clip, the last at 1.2 s.
        clip.Frames = new[] { 0f, 0.2f, 0.4f, 0.6f, 0.8f, 1f, 1.2f };
        var saved = Shader.GetGlobalVector("_BakeMorphWeight");

        var morph = Add<MorphAnimator>("morph");
        morph.Setup(clip, source, new[] { skin });   // the editor's bake
        morph.FrameSpeed = 1f;
        var body = morph.transform.Find("source").GetComponent<MeshRenderer>();
        Assert.Equal(new Vector3(5, 0, 0), source.transform.position);
        Assert.Equal(3, body.GetComponent<MeshFilter>().sharedMesh.vertexCount);

        // Advances frames × 0.05 s, then compares the global weight within 1e-3.
        bool Weight(int frames, Vector4 w)
        {
            for (; frames > 0; frames--)
                EngineLoop.Frame(0.05f);
            return (Shader.GetGlobalVector("_BakeMorphWeight") - w).magnitude < 1e-3f;
        }
        // 0.7 s lies midway between the frames at 0.6 and 0.8 s, so each gets 0.5.
        Assert.True(Weight(14, new Vector4(0.5f, 0.5f, 0, 0)));   // 0.7 s: frame 3 of set 1, slot 0 towards slot 1
        var set1 = body.additionalVertexStreams;
        // 26 frames in all make 1.3 s, midway between the last frame at 1.2 s and the loop end at
        // 1.4 s.
        Assert.True(Weight(12, new Vector4(0.5f, 0, 0, 0.5f)));   // 1.3 s: last frame (set 2) towards frame 0 in base slot 3
        Assert.NotNull(set1);
        Assert.NotNull(body.additionalVertexStreams);
        Assert.NotSame(set1, body.additionalVertexStreams);
        // 29 frames make 1.45 s, which wraps to 0.05 s, and 0.05 / 0.2 = 0.25 of the way to frame
        // 1.
        Assert.True(Weight(3, new Vector4(0, 0.25f, 0, 0.75f)));   // wraps to 0.05 s, frame 0: base mesh only, slot 3 towards slot 1
        Assert.Null(body.additionalVertexStreams);
        Shader.SetGlobalVector("_BakeMorphWeight", saved);
    }
}
