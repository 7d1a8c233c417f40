/*
 * Checks outer-map hook components. Trigger event points build colliders from chance data, report
 * blocks added and removed, and raise toast callbacks. OutLandDirector and OutLandCameraController
 * call Lua hooks through their lifecycle, and AkTriggerBase subclasses raise delegates for
 * contacts and mouse events. The static callbacks outlive each instance, so Dispose clears them
 * along with the root.
 */
using System.Linq;
using System.Reflection;
using Framework;
using UnityEngine;
using XLua;
using Xunit;
using static Tests.ScrollKit;

namespace Tests;

/// <summary>No physics runs here: contacts are sent as the engine sends them (SendMessage).</summary>
public class ScrollTriggerTests : System.IDisposable
{
  readonly GameObject _root = new GameObject("trigger");
  string _log = "";

  public ScrollTriggerTests() { TestEnvironment.Start(); }

  public void Dispose()
  {
    TriggerEventPoint.OnAddBlocksCallBack = TriggerEventPoint.OnRemoveBlocksCallBack = null;
    OutLandDirector.OnAwakeCallBack = null;
    OutLandDirector.OnDestroyCallBack = null;
    Object.DestroyImmediate(_root);
  }

  /// <summary>
  /// Adds the point, logs its toast and hide callbacks under its name, and builds its sphere
  /// colliders from the chance data; is_trigger decides whether one sphere is solid.
  /// </summary>
  T Point<T>(string name, bool is_trigger) where T : TriggerEventPoint
  {
    var point = Add(_root, name).AddComponent<T>();
    point.OnToastUICallBack = () => _log += name + ":toast;";
    point.OnOnHideToastUICallBack = () => _log += name + ":hide;";
    point.CheckCollider(point.gameObject, null, new OuterCityChanceData { HexRadius = 3, Distance = 8, Scale = 20000 }, is_trigger);
    return point;
  }

  [Fact]
  public void EventPoints_CollidersBlocksAndToasts()
  {
    TriggerEventPoint.OnAddBlocksCallBack = (p, t, r) => _log += $"add {p.x},{p.z} {t} {r};";
    TriggerEventPoint.OnRemoveBlocksCallBack = (p, t, r) => _log += $"remove {p.x},{p.z} {t} {r};";
    var zone = Point<Framework.Outland.ZoneBlockNode>("zone", true);
    // Position 250, 400 shows up as 2.5,4 in the callbacks. The zone reports the block as added,
    // and when hidden reports it removed with the same values.
    zone.SetPostion(250, 400);
    zone.AddConnection(true, 2);
    zone.gameObject.SetActive(false);
    var toast = Point<ToastEventPoint>("toast", true);
    var npc = Point<OutLandNpcObject>("npc", false).GetComponents<SphereCollider>();
    // Each sphere prints as radius, T or F for isTrigger, and centre height. Inactive objects are
    // included, so the hidden zone's colliders count.
    var spheres = _root.GetComponentsInChildren<SphereCollider>(true).Select(c => c.radius + (c.isTrigger ? "T" : "F") + c.center.y);
    Assert.Equal("1.5T1 4T1 1.5F1 4T1", string.Join(" ", spheres)); // HexRadius 3, Distance 8 at scale 2

    var body = Add(_root, "player", typeof(SphereCollider)).GetComponent<Collider>();
    toast.SendMessage("OnTriggerEnter", body);
    toast.SendMessage("OnTriggerExit", body);
    // The npc's enter toasts. Destroying it without an exit then reports remove 0,0 False 1,
    // followed by the hide.
    npc[0].SendMessage("OnTriggerEnter", body);
    zone.OnTriggerClickEventCallBack = toast.OnTriggerClickEventCallBack = () => true;
    Assert.True(zone.TriggerClickEvent());
    Assert.False(toast.TriggerClickEvent()); // toasts take no clicks
    Object.DestroyImmediate(npc[0].gameObject); // leaves without an exit
    Assert.Equal("add 2.5,4 True 2;remove 2.5,4 True 2;toast:toast;toast:hide;npc:toast;remove 0,0 False 1;npc:hide;", _log);
  }

  [Fact]
  public void OutLandHookHosts_CallLua()
  {
    var go = Add(_root, "director");
    go.SetActive(false);
    var scene = Add(_root, "scene");
    scene.SetActive(false);
    // root_parent is private and is set to the scene object, which OnActive shows and which is
    // hidden before the destroy hook.
    typeof(OutLandDirector).GetField("root_parent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(go.AddComponent<OutLandDirector>(), scene.transform);
    var camera = go.AddComponent<OutLandCameraController>();
    var log = (LuaFunction)Lua(@"local camera, log = ..., ''
 CS.Framework.OutLandDirector.OnAwakeCallBack = function(d) d:OnActive(); log = log .. 'awake ' .. tostring(d.MRoot.gameObject.activeSelf) end
 CS.Framework.OutLandDirector.OnDestroyCallBack = function() log = log .. ' destroyed' end
 camera.OnResetCallBack = function() log = log .. ' reset' end
 camera.OnUpdateCallBack = function() log = log .. '.' end
 camera.OnCameraFollow = function() return true, CS.UnityEngine.Vector3.zero end
 return function() return log end", camera)[0];
    go.SetActive(true);
    EngineLoop.RunFrames(2, 0.02f);
    camera.enabled = false;
    camera.enabled = true;
    Object.DestroyImmediate(go);
    Assert.False(scene.activeSelf); // hidden before the destroy hook
    // Awake activates the root, enabling resets the camera, the two frames log two updates,
    // re-enabling resets it again, and destroying the director logs destroyed.
    Assert.Equal("awake true reset.. reset destroyed", log.Call()[0]);
  }

  [Fact]
  public void AkTriggers_CallDelegate_EnterOnlyForListener()
  {
    var types = typeof(AkTriggerBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(AkTriggerBase))).OrderBy(t => t.Name).ToArray();
    // Maps the ShortIDGenerator hash of each type name back to the name; 13 entries are expected.
    var ids = AkTriggerBase.GetAllDerivedTypes();
    Assert.Equal(13, ids.Count); // 10 + Awake, Start, Destroy
    foreach (var name in types.Select(t => t.Name).Append("Destroy")) Assert.Equal(name, ids[AkUtilities.ShortIDGenerator.Compute(name)]);

    var other = Add(_root, "other", typeof(BoxCollider)).GetComponent<Collider>();
    var listener = Add(_root, "listener", typeof(SphereCollider));
    var hit = new Collision(); // as the engine makes it
    // Collision keeps its collider in a private field, set here as a real contact would set it.
    typeof(Collision).GetField("m_Collider", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hit, other);
    var emitter = Add(_root, "emitter");
    emitter.SetActive(false);
    WithListener(listener, () =>
    {
      foreach (var type in types)
        ((AkTriggerBase)emitter.AddComponent(type)).triggerDelegate = go => _log += type.Name.Substring(9) + ":" + (go ? go.name : "-") + " ";
      emitter.SetActive(true);
    });
    foreach (var (message, arg) in new (string, object)[] { ("OnTriggerEnter", other), ("OnTriggerEnter", listener.GetComponent<Collider>()),
      ("OnTriggerExit", other), ("OnCollisionEnter", hit), ("OnCollisionExit", hit), ("OnMouseDown", null), ("OnMouseUp", null), ("OnMouseEnter", null), ("OnMouseExit", null) })
      emitter.SendMessage(message, arg);
    emitter.SetActive(false);
    // Trace: CollisionEnter also fires on both trigger enters, while Enter fires only for the
    // listener's collider. Exit fires for the other collider, and enabling and disabling show as
    // Enable and Disable.
    Assert.Equal("Enable:- CollisionEnter:other CollisionEnter:listener Enter:listener Exit:other CollisionEnter:other " +
      "CollisionExit:other MouseDown:- MouseUp:- MouseEnter:- MouseExit:- Disable:- ", _log);
  }
}
