/*
 * Drives input components with a simulated mouse: FormationInput wired from Lua, Constructuions
 * building taps with a cooldown, and ClickListener forwarding pointer clicks. Every test uses a
 * camera ten units up that looks straight down. ScrollKit parents objects under one root, runs Lua
 * bodies, moves the mouse and steps a frame, and swaps in a SoundSystem whose audio listener is a
 * given object. Dispose releases the mouse button and destroys the root so nothing carries into
 * the next test.
 */
using System.Reflection;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;
using Xunit;
using static Tests.ScrollKit;

namespace Tests;

public class ScrollInputTests : System.IDisposable
{
  readonly GameObject _root = new GameObject("input");
  readonly Camera _camera;

  public ScrollInputTests()
  {
    TestEnvironment.Start();
    _camera = Add(_root, "camera", typeof(Camera)).GetComponent<Camera>();
    // Ten units up and facing down, the camera sends the screen-centre ray through the origin, so
    // a centred tap hits the hero and then the floor.
    _camera.transform.position = Vector3.up * 10;
    _camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
  }

  public void Dispose()
  {
    Mouse(0f, false);
    Object.DestroyImmediate(_root);
  }

  [Fact]
  public void FormationInput_FromLua_PressDragAndClicksByLayer()
  {
    var item = Add(_root, "hero", typeof(BoxCollider));
    // The hero on layer 8 and the floor on layer 12 give different click codes below.
    item.layer = 8;
    item.transform.position = Vector3.up * 1.5f; // top face at y 2
    item.AddComponent<FormationItemBehave>().index = 7;
    var floor = Add(_root, "floor", typeof(BoxCollider));
    floor.layer = 12;
    floor.transform.localScale = new Vector3(20f, 1f, 20f);
    // Adds FormationInput to the camera, logs its events, keeps the last ground point of a drag,
    // and returns a reader that empties the log on each call.
    var read = (LuaFunction)Lua(@"local camera_go, item_go = ...
 local log, last = {}, nil
 local function put(s) log[#log + 1] = s end
 local input = camera_go:AddComponent(typeof(CS.Framework.FormationInput))
 input:Init(camera_go)
 input.OnInputClickEvent = function(code, item) put('click' .. code .. (item and item.index or '-')) end
 input.OnFingerDownEvent = function(item) put('down' .. item.index) end
 input.OnDragStartEvent = function(p) put('start') end
 input.OnDragUpdateEvent = function(screen, ground) last = ground end
 input.OnDragStopEvent = function(p) put('stop') end
 item_go:GetComponent(typeof(CS.Framework.FormationItemBehave)).ActionCallBack = function(i) put('up' .. i) end
 return function() local s = table.concat(log, ' '); log = {}; return s, last end", _camera.gameObject, item)[0];

    // Press on the hero, move 64 px while held, then release: this gives down7, then the drag
    // start, then the stop.
    Mouse(0f, true);
    Mouse(64f, true);
    Mouse(64f, false);
    var r = read.Call();
    Assert.Equal("down7 start stop", r[0]);
    var ground = (Vector3)r[1]; // the ray meets y 0 at x 1.026; lifted by 2 of 10: 0.821
    Assert.Equal(0.821f, ground.x, 0.005f);
    Assert.Equal(0f, ground.z, 0.001f);

    foreach (var dx in new[] { 0f, 200f, -1f, 200f }) // taps: hero, floor, (floor off), nothing
    {
      if (dx < 0f)
      {
        floor.SetActive(false);
        continue;
      }
      Mouse(dx, true);
      Mouse(dx, false);
    }
    Mouse(200f, true);
    Mouse(264f, true); // a drag that did not start on layer 8
    Mouse(264f, false);
    item.SendMessage("OnMouseUp"); // as the engine does
    // Hero tap gives click17 (code 1, then index 7), floor tap gives click2-, and with the floor
    // off, click3-. The drag from empty ground logs start with no down, and the sent OnMouseUp
    // reaches ActionCallBack as up7.
    Assert.Equal("down7 click17 click2- click3- start up7", read.Call()[0]);
  }

  [Fact]
  public void Constructuions_TapNamesBuilding_WithCooldown()
  {
    Add(_root, "events", typeof(EventSystem));
    Add(_root, "Pub", typeof(BoxCollider));
    var listener = Add(_root, "listener");
    var town = Add(_root, "town");
    town.SetActive(false);
    // The town starts inactive so its camera is set before the component is enabled.
    town.AddComponent<Constructuions>().zhuchengCamera = _camera;
    var clicked = "";
    Constructuions.ClickBuilding handler = name => clicked += name + ";";
    Constructuions.BuildingClickEvent += handler;
    WithListener(listener, () =>
    {
      town.SetActive(true);
      foreach (var dx in new[] { 0f, 0f, -1f, 30f, 0f }) // tap, tap in the cooldown, wait, drag, tap
      {
        if (dx < 0f)
        {
          // 25 frames of 0.02 s make half a second, enough to outlast the cooldown. After it, the
          // 30 px drag is not a tap and the last tap clicks again, giving two clicks in all.
          EngineLoop.RunFrames(25, 0.02f);
          continue;
        }
        Mouse(0f, true);
        Mouse(dx, false);
      }
      town.SetActive(false);
    });
    Constructuions.BuildingClickEvent -= handler;
    Assert.Equal("Pub;Pub;", clicked);
    // The active town moved the player's audio listener to its camera.
    Assert.Equal(_camera.transform.position, listener.transform.position);
  }

  [Fact]
  public void Constructuions_HiddenInTheCooldown_ClicksAgainWhenShown()
  {
    Add(_root, "events", typeof(EventSystem));
    Add(_root, "Pub", typeof(BoxCollider));
    var town = Add(_root, "town");
    town.AddComponent<Constructuions>().zhuchengCamera = _camera;
    var clicked = "";
    Constructuions.ClickBuilding handler = name => clicked += name + ";";
    Constructuions.BuildingClickEvent += handler;
    WithListener(Add(_root, "listener"), () =>
    {
      Mouse(0f, true);
      Mouse(0f, false);
      town.SetActive(false); // the click handler hides the city within the cooldown
      town.SetActive(true);
      // Hiding and showing again cleared the cooldown, so this tap counts even though no time
      // passed.
      Mouse(0f, true);
      Mouse(0f, false);
    });
    Constructuions.BuildingClickEvent -= handler;
    Assert.Equal("Pub;Pub;", clicked);
  }

  [Fact]
  public void ClickListener_ForwardsClicks()
  {
    var button = Add(_root, "button");
    var clicks = 0;
    // A click sent from any other object would add 100, so a total of 1 shows the clicked object
    // was passed on.
    ClickListener.Get(button).OnClick = go => clicks += go == button ? 1 : 100;
    ExecuteEvents.Execute(button, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
    // Get returns the component already added rather than adding a second one.
    Assert.Same(button.GetComponent<ClickListener>(), ClickListener.Get(button));
    Assert.Equal(1, clicks);
  }
}

static class ScrollKit
{
  public static GameObject Add(GameObject root, string name, params System.Type[] types)
  {
    var go = new GameObject(name, types);
    go.transform.SetParent(root.transform);
    return go;
  }

  /// <summary>
  /// Returns null when no ScriptSystem exists. The body is wrapped as a vararg function, so the
  /// arguments arrive as "...".
  /// </summary>
  public static object[] Lua(string body, params object[] args) => ScriptSystem.Instance == null ? null :
    ((LuaFunction)LuaEngine.DoString("return function(...) " + body + " end")[0]).Call(args);

  public static void Mouse(float dx, bool down)
  {
    // dx moves the pointer right of the screen centre, and the frame step lets components read the
    // new state.
    Input.mousePosition = new Vector3(Screen.width / 2f + dx, Screen.height / 2f, 0f);
    Input.SetMouseButton(0, down);
    EngineLoop.Frame(0.02f);
  }

  public static void WithListener(GameObject listener, System.Action body)
  {
    // soundSystem is a private static field. It is restored in finally even when the body throws.
    var field = typeof(GlobalClient).GetField("soundSystem", BindingFlags.NonPublic | BindingFlags.Static);
    var saved = field.GetValue(null);
    var system = new SoundSystem();
    typeof(SoundSystem).GetProperty("PlayerAudioListener").SetValue(system, listener);
    field.SetValue(null, system);
    try { body(); }
    finally { field.SetValue(null, saved); }
  }
}
