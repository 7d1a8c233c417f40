/*
 * Restarts the Animator's current layer-0 state each time the object is enabled.
 */
using UnityEngine;

namespace Framework
{
    public class PlayDefaultAnimationOnEnable : MonoBehaviour
    {
        private Animator animator;

        void OnEnable()
        {
            if (animator == null)
            {
                animator = GetComponent<Animator>();
            }
            // Without an Animator nothing plays, and the lookup is tried again on the next enable.
            if (animator == null)
            {
                return;
            }

            // Plays the current state on layer 0.
            int hashCode = animator.GetCurrentAnimatorStateInfo(0).shortNameHash;
            animator.Play(hashCode, 0);
        }
    }
}
