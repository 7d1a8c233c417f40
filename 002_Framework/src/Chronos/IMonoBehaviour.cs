namespace Chronos
{
    /// <summary>
    /// Unity does not call I-prefixed methods; the other names match Unity messages.
    /// </summary>
    public interface IMonoBehaviour
    {
        void IAwake();
        void FixedUpdate();
        void IOnDestroy();
        void IOnDisable();
        void IOnEnable();
        void OnGUI(); 
        void Reset();
        void Start();
        void Update();
    }
}
