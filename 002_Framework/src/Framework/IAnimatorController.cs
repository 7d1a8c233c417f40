/*
 * Drives an animator through begin and end open, exit, reset, moving and idle calls.
 */
namespace Framework
{
    public interface IAnimatorController
    {
        void BeginOpen();
        void EndOpen();
        void OnAnimatorExit();
        void ResetAnimator();
        void SetMoving();
        /// <summary>
        /// 停在当前帧
        /// </summary>
        void SetIdle();
    }
}
