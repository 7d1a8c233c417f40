/*
 * Lifecycle callbacks for a fixture: load, enable, disable and destroy.
 */
using Chronos;

namespace Framework
{
    public interface IComponentFixture
    {
        void OnFixtureLoad();
        void OnEnable();
        void OnDisable();
        void OnDestroy();
    }
}
