// Stand-in for the Chronos clocks (Chronos, modified copy): clocks are ScriptableObjects stepped by hand; time scales multiply down from the parent.
using UnityEngine;

namespace Chronos
{
    public abstract class Clock : ScriptableObject
    {
        float _localTimeScale = 1f;

        public float localTimeScale
        {
            get { return _localTimeScale; }
            set
            {
                _localTimeScale = value;
                ComputeTimeScale();
            }
        }

        public float timeScale { get; protected set; } = 1f;

        public GlobalClock parent { get; set; }

        public float time { get; set; }

        public float unscaledTime { get; set; }

        public float deltaTime { get; set; }

        public virtual void ComputeTimeScale()
        {
            if (parent != null)
            {
                timeScale = _localTimeScale * parent.timeScale;
            }
            else
            {
                timeScale = _localTimeScale;
            }
        }

        public virtual void IAwake()
        {
            ComputeTimeScale();
        }

        public virtual void IOnEnable()
        {
        }

        public virtual void Start()
        {
        }

        public virtual void IOnDisable()
        {
        }

        public virtual void IOnDestroy()
        {
        }

        public virtual void Update()
        {
            ComputeTimeScale();
            deltaTime = Time.deltaTime * timeScale;
            time += deltaTime;
            unscaledTime += Time.unscaledDeltaTime;
        }

        public virtual void FixedUpdate()
        {
        }

        public virtual void Reset()
        {
            time = 0f;
            unscaledTime = 0f;
            deltaTime = 0f;
            ComputeTimeScale();
        }
    }

    public class GlobalClock : Clock
    {
    }

    public class LocalClock : Clock
    {
        public object BridgeData { get; set; }
    }
}
