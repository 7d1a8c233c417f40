/*
 * Lets several effect components on one GameObject share per-renderer copies of materials. The
 * first Flow on the object is the head and owns a table of renderers. Each renderer has a base
 * index into every flow's flat array of slot switches. Enabling a flow copies each switched-on
 * slot's material, counts it in the head's table and runs the abstract hooks, which are then
 * updated every LateUpdate. When no slot on a renderer is in use any more, its copies are
 * destroyed and the original shared materials come back.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace Norribex
{
  public abstract class Flow : MonoBehaviour
  {
    /// <summary>
    /// One renderer's entry: its slots map to flat indices from BaseIndex up to the next entry's
    /// BaseIndex, so entries must be in ascending BaseIndex order. Two fields are not saved: the
    /// original shared materials, and how many flows use each slot's copy.
    /// </summary>
    [Serializable]
    private struct HeadData
    {
      public Renderer Renderer;
      public int BaseIndex;
      [NonSerialized] public Material[] SharedMaterials;
      [NonSerialized] public int[] InstancedCounts;
    }

    private Flow _head_flow;
    [HideInInspector, SerializeField] private bool[] _material_enables;
    [HideInInspector, SerializeField] private HeadData[] _head_datas;

    private const bool _is_game_playing = true;

    /// <summary>
    /// Works on the head's table: it destroys copies still counted as in use, then puts back the
    /// saved shared materials.
    /// </summary>
    private void _ClearTransientFields()
    {
      var head_datas = GetComponent<Flow>()._head_datas;
      if (head_datas == null) {
        return;
      }

      for (var i = 0; i < head_datas.Length; i++) {
        var ro = head_datas[i].Renderer;
        if (!ro) {
          continue;
        }

        if (head_datas[i].InstancedCounts != null) {
          for (var m = head_datas[i].InstancedCounts.Length - 1; m >= 0; m--) {
            if (head_datas[i].InstancedCounts[m] > 0 && ro.materials[m]) {
              Destroy(ro.materials[m]);
            }
          }

          head_datas[i].InstancedCounts = null;
        }

        if (head_datas[i].SharedMaterials != null) {
          ro.sharedMaterials = head_datas[i].SharedMaterials;
        }
      }
    }

    private Material _GetMaterial([NotNull] Renderer ro, int m)
    {
      return ro.materials[m];
    }

    private Material _InstanceMaterial([NotNull] Renderer ro, int m)
    {
      var head_datas = _GetHeadFlow()._head_datas;

      var head_index = _GetRendererIndex(head_datas, ro);
      // The originals are saved before materials is read below, because after that read the
      // renderer's shared materials are the copies.
      if (head_datas[head_index].SharedMaterials.IsNullOrEmpty()) {
        head_datas[head_index].SharedMaterials = ro.sharedMaterials;
      }

      var material = ro.materials[m];

      // The count array follows the renderer's current slot count, and resizing keeps the existing
      // counts.
      if (head_datas[head_index].InstancedCounts == null) {
        head_datas[head_index].InstancedCounts = new int[ro.materials.Length];
      } else if (head_datas[head_index].InstancedCounts.Length != ro.materials.Length) {
        Array.Resize(ref head_datas[head_index].InstancedCounts, ro.materials.Length);
      }

      // For example, two flows that enable slot 1 of a three-slot renderer leave counts 0, 2, 0.
      head_datas[head_index].InstancedCounts[m]++;

      return material;
    }

    private void _DisableMaterial([NotNull] Renderer ro, int m, bool was_enabled)
    {
      var head_datas = _GetHeadFlow()._head_datas;

      var head_index = _GetRendererIndex(head_datas, ro);
      if (head_datas[head_index].InstancedCounts == null) {
        return;
      }

      head_datas[head_index].InstancedCounts[m]--;
      if (head_datas[head_index].InstancedCounts[m] == 0) {
        var is_instanced = false;

        for (var m1 = head_datas[head_index].InstancedCounts.Length - 1; m1 >= 0; m1--) {
          if (head_datas[head_index].InstancedCounts[m1] > 0) {
            is_instanced = true;
            break;
          }
        }

        // Copies are destroyed and originals restored only when no slot on this renderer still has
        // a user.
        if (!is_instanced) {
          head_datas[head_index].InstancedCounts = null;

          for (var m2 = ro.materials.Length - 1; m2 >= 0; m2--) {
            if (ro.materials[m2]) {
              Destroy(ro.materials[m2]);
            }
          }

          ro.sharedMaterials = head_datas[head_index].SharedMaterials;
        } else if (was_enabled) {
          // Other slots keep their copies, so this slot's copy stays and loses this flow's state.
          OnDisableFlow(_GetMaterial(ro, m));
        }
      } else if (was_enabled) {
        // Other flows still use this copy, so only this flow's state is taken off it.
        var material = _GetMaterial(ro, m);
        if (material) {
          OnDisableFlow(material);
        }
      }
    }

    [NotNull]
    private Flow _GetHeadFlow()
    {
      // A destroyed component tests false in Unity, so it returns itself instead of calling
      // GetComponent.
      if (!this) {
        return this;
      }

      // Because && binds tighter than ||, the head is looked up again when none is cached, or when
      // the cached one has no table and sits on another GameObject.
      if (!_head_flow || _head_flow._head_datas.IsNullOrEmpty() && _head_flow.gameObject != gameObject) {
        _head_flow = GetComponent<Flow>();
      }

      return _head_flow;
    }

    /// <summary>
    /// Linear search that returns -1 when the table is null or does not hold the renderer.
    /// </summary>
    private static int _GetRendererIndex(HeadData[] head_datas, [NotNull] Renderer this_renderer)
    {
      if (head_datas != null) {
        for (var i = 0; i < head_datas.Length; i++) {
          if (head_datas[i].Renderer == this_renderer) {
            return i;
          }
        }
      }

      return -1;
    }

    protected abstract void OnEnableFlow([NotNull] Material material);
    protected abstract void OnDisableFlow([NotNull] Material material);
    protected abstract void UpdateFlow([NotNull] Material material, float delta_time);

    protected void OnEnable()
    {
      var head = _GetHeadFlow();
      var head_datas = head._head_datas;
      if (head_datas == null || _material_enables == null) {
        return;
      }

      // Renderers are walked from last to first, each one's slots ending where the later one
      // began. With base indices 0 and 3 and five switches, renderer 1 gets slots 0 and 1 (flat 3
      // and 4), and renderer 0 gets slots 0 to 2.
      var before_last = _material_enables.Length;
      for (var i = head_datas.Length - 1; i >= 0; i--) {
        var ro = head_datas[i].Renderer;
        var base_index = head_datas[i].BaseIndex;
        var diff = before_last - base_index;
        before_last = base_index;

        for (var m = diff - 1; m >= 0; m--) {
          var index = m + base_index;
          if (_material_enables[index]) {
            var material = _InstanceMaterial(ro, m);
            OnEnableFlow(material);
            UpdateFlow(material, 0f);
          }
        }
      }
    }

    protected void OnDisable()
    {
      var head = _GetHeadFlow();
      var head_datas = head._head_datas;
      if (head_datas == null || _material_enables == null) {
        return;
      }

      var before_last = _material_enables.Length;
      for (var i = head_datas.Length - 1; i >= 0; i--) {
        var ro = head_datas[i].Renderer;
        var base_index = head_datas[i].BaseIndex;
        var diff = before_last - base_index;
        before_last = base_index;

        for (var m = diff - 1; m >= 0; m--) {
          var index = m + base_index;
          if (_material_enables[index]) {
            // Uses the same walk as OnEnable, so each count raised there is lowered once here.
            _DisableMaterial(ro, m, true);
          }
        }
      }
    }

    protected void OnDestroy()
    {
      if (_head_datas.IsNullOrEmpty()) {
        return;
      }

      // The table goes to another live Flow so the remaining flows keep the counts and saved
      // originals. Copies are cleaned up only when no other Flow is left.
      var components = GetComponents<Flow>();
      for (int i = 0; i < components.Length; i++) {
        if (components[i] && components[i] != this) {
          components[i]._head_datas = _head_datas;
          return;
        }
      }

      _ClearTransientFields();
    }

    protected void LateUpdate()
    {
      if (_material_enables == null || _material_enables.Length <= 0) {
        return;
      }

      var head_datas = _GetHeadFlow()._head_datas;
      if (head_datas == null || head_datas.Length <= 0) {
        return;
      }

      var deltaTime = Time.deltaTime;
      // One countdown over the flat switch array steps back to the previous renderer when the slot
      // index drops below zero. With base indices 0 and 3 and five switches, flat 4 and 3 are
      // slots 1 and 0 of renderer 1, and flat 2 then moves to slot 2 of renderer 0.
      var head_index = head_datas.Length - 1;
      var renderer = head_datas[head_index].Renderer;
      var index = _material_enables.Length - 1;
      var slot_index = index - head_datas[head_index].BaseIndex;
      while (true) {
        if (_material_enables[index]) {
          var material = _GetMaterial(renderer, slot_index);
          if (material) {
            UpdateFlow(material, deltaTime);
          }
        }

        if (--index < 0) {
          break;
        }

        if (--slot_index < 0) {
          head_index--;
          renderer = head_datas[head_index].Renderer;
          slot_index = index - head_datas[head_index].BaseIndex;
        }
      }
    }
  }
}
