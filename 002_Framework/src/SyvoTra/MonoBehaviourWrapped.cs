/*
 * Base component that fetches its transform and GameObject on first access and then returns the
 * cached references.
 */
using UnityEngine;

namespace SyvoTra
{
  public class MonoBehaviourWrapped : MonoBehaviour
  {
    private Transform cachedTransform;

    public Transform Transform {
      get {
        // Unity's overloaded == treats a destroyed object as null, so a dead cached reference is
        // fetched again.
        if (cachedTransform == null) {
          cachedTransform = transform;
        }

        return cachedTransform;
      }
    }

    private GameObject cachedGO;

    public GameObject GameObject {
      get {
        if (cachedGO == null) {
          cachedGO = gameObject;
        }

        return cachedGO;
      }
    }
  }
}
