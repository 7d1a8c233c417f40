/*
 * UI panel lifecycle that extends IComponentFixture: initialize, show, hide, enter with a
 * parameter and tip type, back, exit, dispose, and enter and exit playback.
 */
namespace Framework
{
    public interface IUIBase : IComponentFixture
    {
        void Initialize();
        void OnBack();
        void OnShow();
        
        void OnEnter(object enter_parm,int tip_type);
        void OnHide();
        void OnExit();
        void OnDispose();
        void PlayEnter();
        void PlayExit();
    }
}
