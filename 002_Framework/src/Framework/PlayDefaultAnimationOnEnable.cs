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
            if (animator == null)
            {
                return;
            }

            // Plays the next state on layer 0 from the start; when no transition is pending the
            // hash is zero.
            int hashCode = animator.GetNextAnimatorStateInfo(0).shortNameHash;
            animator.Play(hashCode, 0);
        }
    }
}
