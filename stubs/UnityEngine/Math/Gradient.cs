// Stand-in for UnityEngine.Gradient (Unity engine): the bare type that ParticleSystem.MinMaxGradient.gradient names; nothing calls a member of it.
namespace UnityEngine
{
    public class Gradient
    {
    }
}
