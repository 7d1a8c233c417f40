/*
 * Holds a touch's screen position in a small class of its own.
 */
using UnityEngine;

namespace SyvoTra
{
  public class WrappedTouch
  {
    public Vector3 Position { get; set; }

    public static WrappedTouch FromTouch(Touch touch)
    {
      // The touch position is a Vector2, so the stored Vector3 gets z = 0.
      var wt = new WrappedTouch {Position = touch.position};
      return wt;
    }
  }
}
