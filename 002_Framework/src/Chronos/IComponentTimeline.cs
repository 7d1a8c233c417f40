/*
 * Defines the lifecycle hooks a component timeline implements; the generic variant also exposes
 * the wrapped component, which must be a Unity Component type.
 */
namespace Chronos
{
    public interface IComponentTimeline
    {
        void Initialize();
        void OnStartOrReEnable();
        void Update();
        void FixedUpdate();
        void OnDisable();
        void AdjustProperties();
        void Reset();
    }

    public interface IComponentTimeline<T> : IComponentTimeline where T : UnityEngine.Component
    {
        T component { get; }
    }
}
