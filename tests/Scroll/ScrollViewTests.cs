/*
 * Exercises two scroll components under the test engine loop: EnhanceScrollView, driven by button
 * calls, simulated mouse drags and UGUI drag events, and LoopVerticalScrollRect, whose rows are
 * created from Lua. Each test builds its hierarchy under one shared root with the component's
 * object inactive, sets the fields, then activates it and advances frames so start-up code sees
 * the finished setup. Item positions are read back rounded to three decimals. Dispose releases the
 * simulated mouse button and destroys the root with everything built beneath it.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;
using Xunit;
using static Tests.ScrollKit;

namespace Tests;

public class ScrollViewTests : System.IDisposable
{
  /// <summary>
  /// Parent of every object a test creates, so Dispose can remove them all with one call.
  /// </summary>
  readonly GameObject _root = new GameObject("scroll");

  /// <summary>
  /// xUnit builds a new instance for each test, so the environment is started before every test.
  /// </summary>
  public ScrollViewTests() { TestEnvironment.Start(); }

  public void Dispose()
  {
    // Leaves the simulated button up so a test that stops mid-drag does not hand a pressed button
    // to the next one.
    Mouse(0f, false);
    Object.DestroyImmediate(_root);
  }

  [Fact]
  public void EnhanceScrollView_StepsDragsAndSnaps()
  {
    var go = Add(_root, "enhance");
    // Unity runs Awake and OnEnable for components added to an inactive object only once it is
    // activated, so the view starts with CellWidth, the items and the callbacks already set.
    go.SetActive(false);
    var node = Add(go, "offset").transform;
    var view = go.AddComponent<EnhanceScrollView>();
    go.AddComponent<UDragEnhanceView>();
    view.SourceCamera = Add(_root, "cam", typeof(Camera)).GetComponent<Camera>();
    view.SourceCamera.transform.position = Vector3.back * 10;
    view.CellWidth = 2f; // width 6
    view.YFixedPositionValue = 0f;
    view.BaseOffsetNode = node;
    var items = view.ListEnhanceItems = new List<EnhanceItem>();
    for (var i = 0; i < 3; i++)
    {
      var item = Add(node.gameObject, "item" + i, typeof(BoxCollider), typeof(DragEnhanceView));
      item.layer = LayerMask.NameToLayer("UI");
      items.Add(item.AddComponent<EnhanceItem>());
    }
    var reached = new List<int>();
    var changes = 0;
    view.OnScrollToItem = reached.Add;
    view.OnChangeSelectState = () => changes++;
    go.SetActive(true);
    EngineLoop.Frame(0.02f);
    // Rounding to three places absorbs float drift, so the asserts can compare exact doubles.
    System.Func<int, double> x = i => System.Math.Round(items[i].transform.localPosition.x, 3);
    Assert.Equal((-3f, 3.0, 1.0), (node.localPosition.x, x(0), x(1))); // item 0 starts in the middle

    // The right click starts a tween toward item 1. After 12 frames of 0.02 s only index 1 is
    // reported, which shows the left click was ignored.
    view.OnButtonRightClick();
    view.OnButtonLeftClick(); // locked while the tween runs
    EngineLoop.RunFrames(12, 0.02f);
    Assert.Equal(new[] { 1 }, reached);
    Assert.True(items[1].IsSelectedState);
    Assert.Equal(3, x(1));

    Mouse(0f, true); // on the centre item (layer UI); 200 px left is 0.2
    Mouse(-200f, true);
    Assert.True(view.IsDragging);
    Assert.Equal(1, changes); // item 0 is now the nearest
    // Dragging 0.2 of the 6-wide track shifts every item by 1.2, so item 1 moves from 3 to 1.8.
    Assert.Equal(1.8, x(1));
    Mouse(-200f, false);
    EngineLoop.RunFrames(12, 0.02f);
    // On release the view snaps to the nearest item, 0, and tweens it to the middle at x 3.
    Assert.Equal(new[] { 1, 0 }, reached);
    Assert.Equal(3, x(0));

    // Sent straight to the view's object with ExecuteEvents, so no raycast is involved; only the
    // drag and end-drag handlers on go receive it.
    var data = new PointerEventData(EventSystem.current) { delta = new Vector2(100f, 0f) };
    ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler); // UGUI, through UDragEnhanceView
    ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
    EngineLoop.RunFrames(12, 0.02f);
    Assert.Equal(new[] { 1, 0, 0 }, reached); // 0.1 < half a step
  }

  [Fact]
  public void EnhanceScrollView_SelectsByIndexWithoutTween_Repeatedly()
  {
    var go = Add(_root, "enhance");
    go.SetActive(false);
    var node = Add(go, "offset").transform;
    var view = go.AddComponent<EnhanceScrollView>();
    view.CellWidth = 2f; // width 6
    view.BaseOffsetNode = node;
    var items = view.ListEnhanceItems = new List<EnhanceItem>();
    for (var i = 0; i < 3; i++)
      items.Add(Add(node.gameObject, "item" + i).AddComponent<EnhanceItem>());
    go.SetActive(true);
    EngineLoop.Frame(0.02f);
    System.Func<int, double> x = i => System.Math.Round(items[i].transform.localPosition.x, 3);

    // With false as the second argument the move is immediate, so positions are checked without
    // advancing a frame. The second call then starts from a state that is already selected.
    view.SetHorizontalTargetItemByIndex(1, false);
    Assert.Equal(3, x(1));
    view.SetHorizontalTargetItemByIndex(2, false);
    Assert.Equal(3, x(2));
    Assert.True(items[2].IsSelectedState);
  }

  [Fact]
  public void LoopVerticalScrollRect_RecyclesLuaRows()
  {
    var go = Add(_root, "loop", typeof(RectTransform));
    go.SetActive(false);
    ((RectTransform)go.transform).sizeDelta = new Vector2(200f, 300f);
    var content = Add(go, "content", typeof(RectTransform)).GetComponent<RectTransform>();
    // Content is anchored and pivoted at the top centre, so anchoredPosition.y is the distance
    // scrolled down.
    content.anchorMin = content.anchorMax = content.pivot = new Vector2(0.5f, 1f);
    content.anchoredPosition = Vector2.zero;
    go.AddComponent<LoopVerticalScrollRect>().content = content;
    go.SetActive(true);
    // The chunk gets the scroll rect as its vararg and installs a CreateItem that builds 200×100
    // rows and keeps each one in rows. It returns a closure that lists the sorted indices of
    // active rows, then the count of all rows created, for example "0,1,2,3/4".
    var state = (LuaFunction)Lua(@"local scroll, rows = ..., {}
 scroll.CreateItem = function()
  local rt = CS.UnityEngine.GameObject('row', typeof(CS.UnityEngine.RectTransform)).transform
  rt.sizeDelta = CS.UnityEngine.Vector2(200, 100)
  rows[#rows + 1] = { rt = rt, GetRectTransform = function(self) return rt end, SetIndex = function(self, i) self.i = i end }
  return rows[#rows]
 end
 scroll.totalCount = 10
 scroll:RefillCells(0)
 return function()
  local s = {}
  for _, r in ipairs(rows) do if r.rt.gameObject.activeSelf then s[#s + 1] = r.i end end
  table.sort(s)
  return table.concat(s, ',') .. '/' .. #rows
 end", go.GetComponent<LoopVerticalScrollRect>())[0];
    EngineLoop.RunFrames(2, 0.02f);
    Assert.Equal("0,1,2,3/4", state.Call()[0]); // view 300 + threshold 100

    content.anchoredPosition = Vector2.up * 250;
    EngineLoop.RunFrames(2, 0.02f);
    // Scrolled 250 down: rows 0 and 1 leave the top and rows 4 and 5 are created below.
    Assert.Equal("2,3,4,5/6", state.Call()[0]); // 2 rows added below, 2 dropped above
    // Recycling the two top rows takes their height off the position: 250 − 2×100 = 50.
    Assert.Equal(50f, content.anchoredPosition.y, 3);

    // Scrolling 50 past the top brings row 1 back above. Content moves down one row height, −50 +
    // 100 = 50, while the row count stays at 6.
    content.anchoredPosition = Vector2.down * 50;
    EngineLoop.RunFrames(2, 0.02f);
    Assert.Equal("1,2,3,4/6", state.Call()[0]); // pooled Lua rows are reused
    Assert.Equal(50f, content.anchoredPosition.y, 3);
  }
}
