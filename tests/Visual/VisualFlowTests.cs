/*
 * Tests Flow components, which drive shader values on a renderer's material slots. Serialize fills
 * a Flow's private head table and per-slot enable flags by reflection. The test puts a RimFlow on
 * slot 0 and an AlbedoColorizeFlow on slot 1, then checks four things. Enabling gives the renderer
 * per-renderer material copies with each flow's keyword. Values are written every frame. Disabling
 * each flow clears its own slot, and the last one restores the shared materials.
 */
using System;
using System.Reflection;
using Norribex;
using UnityEngine;
using Xunit;

namespace Tests;

public class VisualFlowTests
{
    public VisualFlowTests() { TestEnvironment.Start(); }

    /// <summary>Sets a Flow's serialized renderer table and slot flags, as the scene holds them.</summary>
    static void Serialize(Flow flow, Renderer head_renderer, params bool[] enables)
    {
        const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
        var head_type = typeof(Flow).GetNestedType("HeadData", BindingFlags.NonPublic);
        // One head entry when a renderer is given, none otherwise; Unity's bool operator treats a
        // null Renderer as false.
        var heads = Array.CreateInstance(head_type, head_renderer ? 1 : 0);
        if (head_renderer)
        {
            var head = Activator.CreateInstance(head_type);
            head_type.GetField("Renderer").SetValue(head, head_renderer);
            heads.SetValue(head, 0);
        }
        typeof(Flow).GetField("_head_datas", any).SetValue(flow, heads);
        // Flags are indexed by material slot: (true, false) targets slot 0 only.
        typeof(Flow).GetField("_material_enables", any).SetValue(flow, enables);
    }

    [Fact]
    public void Flows_SetMaterialValuesEveryFrame_OnTheirSlots_AndRestoreSharedMaterials()
    {
        Material body = new Material(Shader.Find("Flow/Body")), cloth = new Material(Shader.Find("Flow/Cloth"));
        var go = new GameObject("flow target");
        try
        {
            // Inactive while the flows are configured, so their enabling at SetActive(true) sees
            // the serialized tables.
            go.SetActive(false);
            var renderer = go.AddComponent<MeshRenderer>();
            renderer.sharedMaterials = new[] { body, cloth };
            var rim = go.AddComponent<RimFlow>();            // the head flow lists the renderer
            Serialize(rim, renderer, true, false);
            rim.Width = 0.5f;
            var colorize = go.AddComponent<AlbedoColorizeFlow>();
            Serialize(colorize, null, false, true);
            colorize.Color = new Color(1f, 0.5f, 0f);
            go.SetActive(true);
            var slots = renderer.sharedMaterials;            // per-renderer copies
            Assert.NotSame(body, slots[0]);
            Assert.Equal(new[] { true, false, true }, new[] { slots[0].IsKeywordEnabled("RIM_EFFECT"),
                slots[1].IsKeywordEnabled("RIM_EFFECT"), slots[1].IsKeywordEnabled("_ALBEDO_COLORIZE") });

            for (var frame = 1; frame <= 4; frame++)         // an animation drives the fields
            {
                // Time and Amount step through 0.25, 0.5, 0.75 and 1. _RimMul is expected at -2
                // times Time and _Rim_Approx_rcp_a2 stays at 4 with Width 0.5. The colorize vector
                // is Color scaled by Amount with w = 1 - Amount, so Amount 0.5 gives (0.5, 0.25,
                // 0, 0.5).
                rim.Time = colorize.Amount = frame * 0.25f;
                EngineLoop.Frame(0.05f);
                Assert.Equal(new[] { rim.Time, -2f * rim.Time, 4f }, new[] { slots[0].GetFloat("_RimTime"),
                    slots[0].GetFloat("_RimMul"), slots[0].GetFloat("_Rim_Approx_rcp_a2") });
                var a = colorize.Amount;
                Assert.Equal(new Vector4(a, a * 0.5f, 0f, 1f - a), slots[1].GetVector("_Albedo_Colorize"));
            }

            colorize.enabled = false;                        // its slot loses its state, the rim runs on
            Assert.False(slots[1].IsKeywordEnabled("_ALBEDO_COLORIZE"));
            Assert.True(slots[0].IsKeywordEnabled("RIM_EFFECT"));
            rim.enabled = false;                             // the last one puts the shared materials back
            Assert.Equal(new[] { body, cloth }, renderer.sharedMaterials);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
    }
}
