/*
 * Drives a unit's Animator through the IsOpen and IsMoving bools, the Exit trigger and the Idle
 * state, and forwards each call to an optional mount controller. While riding, movement is shown
 * by the mount and the rider stays idle. Each call does nothing for a missing or destroyed
 * Animator.
 */
using UnityEngine;
using UnityEngine.Assertions;

namespace Framework
{
    public class DungeonUnitAnimationController : IAnimatorController
    {
        private Animator _animator;
        private MountAnimationController _mount_controller;

        private bool _is_ride = false;

        /// <summary>
        /// Assigning either animator resets both to idle right away.
        /// </summary>
        public void SetAnimator(Animator animator)
        {
            _animator = animator;
            SetIdle();
        }

        public void SetMountAnimator(MountAnimationController mount_animator)
        {
            _mount_controller = mount_animator;
            SetIdle();
        }

        public void SetIsRide(bool is_ride)
        {
            _is_ride = is_ride;
        }

        /// <summary>
        /// Both the bool test and != null use Unity's overloaded checks, so a destroyed Animator
        /// counts as missing.
        /// </summary>
        public void BeginOpen()
        {
            if (_animator)
                _animator.SetBool("IsOpen", true);
            if (_mount_controller != null)
            {
                _mount_controller.BeginOpen();
            }
        }

        public void EndOpen()
        {
            if (_animator)
                _animator.SetBool("IsOpen", false);
            if (_mount_controller != null)
            {
                _mount_controller.EndOpen();
            }
        }

        public void OnAnimatorExit()
        {
            if (_animator != null)
                _animator.SetTrigger("Exit");
            if (_mount_controller != null)
            {
                _mount_controller.OnAnimatorExit();
            }
        }

        public void ResetAnimator()
        {
            EndOpen();
            SetIdle();
        }

        /// <summary>
        /// Riding must be set through SetIsRide beforehand; when not riding only the rider's
        /// IsMoving is set and the mount is not told.
        /// </summary>
        public void SetMoving()
        {
            if (_is_ride)
            {
                if (_animator)
                {
                    _animator.SetBool("IsMoving", false);
                    _animator.Play("Idle");
                }
                if (_mount_controller != null)
                {
                    _mount_controller.SetMoving();
                }
            }
            else
            {
                if (_animator)
                    _animator.SetBool("IsMoving", true);
            }
        }

        public void SetIdle()
        {
            if (_animator)
            {
                _animator.SetBool("IsMoving", false);
                _animator.Play("Idle");
            }
            if (_mount_controller != null)
            {
                _mount_controller.SetIdle();
            }
        }

        /// <summary>
        /// Skipped when the Animator has no controller assigned; this call is not forwarded to the
        /// mount.
        /// </summary>
        public void PlayState(string state)
        {
            if (_animator != null && _animator.runtimeAnimatorController != null)
            {
                _animator.Play(state);
            }
        }
    }
}
