/*
 * Unity component that forwards open, idle and moving requests to its own
 * DungeonUnitAnimationController, created with the component, so other code can drive the unit's
 * animation through IAnimatorController.
 */
using UnityEngine;

namespace Framework
{
    public class BaseAnimatorController : MonoBehaviour,IAnimatorController
    {
        protected DungeonUnitAnimationController animator = new DungeonUnitAnimationController();
        public void BeginOpen()
        {
            animator.BeginOpen();
        }

        public void EndOpen()
        {
            animator.EndOpen();
        }

        public void OnAnimatorExit()
        {
            if (animator != null)
            {
                animator.OnAnimatorExit();
            }
        }

        public void ResetAnimator()
        {
            // Open state is ended before idling, so a reset leaves the unit both closed and idle.
            EndOpen();
            animator.SetIdle();
        }

        public void SetMoving()
        {
            animator.SetMoving();
        }

        public void SetIdle()
        {
            animator.SetIdle();
        }
    }
}
