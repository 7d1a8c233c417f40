/*
 * Concrete, serializable subclasses of the generic UnityEvent, one per argument type, so each kind
 * of event can be saved and edited in the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace SyvoTra
{
  [Serializable]
  public class UnityEventWithPosition : UnityEvent<Vector3>
  {
  };

  [Serializable]
  public class UnityEventWithRaycastHit : UnityEvent<RaycastHit>
  {
  };

  [Serializable]
  public class UnityEventWithRaycastHit2D : UnityEvent<RaycastHit2D>
  {
  };

  [Serializable]
  public class UnityEventWithTransform : UnityEvent<Transform>
  {
  };
}
