/*
 * Drives a mount's Animator through the IsOpen and IsMoving bools, the Exit trigger and the Idle
 * and Move states; each call does nothing without a live Animator, and assigning one resets it to
 * idle.
 */
using UnityEngine;
using UnityEngine.Assertions;

namespace Framework
{
    public class MountAnimationController : IAnimatorController
    {
        private Animator _animator;

        public void SetAnimator(Animator animator)
        {
            _animator = animator;
            SetIdle();
        }

        public void BeginOpen()
        {
            if (_animator)
                _animator.SetBool("IsOpen", true);
        }

        public void EndOpen()
        {
            if (_animator)
                _animator.SetBool("IsOpen", false);
        }

        public void OnAnimatorExit()
        {
            if (_animator != null)
                _animator.SetTrigger("Exit");
        }

        public void ResetAnimator()
        {
            EndOpen();
            SetIdle();
        }

        public void SetMoving()
        {
            if (_animator)
            {
                _animator.SetBool("IsMoving", true);
                // Play jumps straight to Move instead of waiting for a transition on IsMoving.
                _animator.Play("Move");
            }
        }

        public void SetIdle()
        {
            if (_animator)
            {
                _animator.SetBool("IsMoving", false);
                _animator.Play("Idle");
            }
        }
    }
}
