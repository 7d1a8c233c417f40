using UnityEngine;

// This script does rudimentary control of wind properties on global shids for branches and leaves
public class WindGlobalDynamicTree : MonoBehaviour
{
    public const string _LeafWindPower = "_LeafWindPower";
    public float windPower = 0.35f;

    /// <summary>
    /// Sets the value once. Later changes to windPower do not reach shaders.
    /// </summary>
    void Start ()
    {
        Shader.SetGlobalFloat(_LeafWindPower, windPower);       
    }
}
