/*
 * On validate or enable, forces the Light into a vertex-rendered point light at intensity 1 and
 * bakes intensity into its color.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class PointLightMultiplier : MonoBehaviour
{
	public float intensity;
    public Color color = Color.white;

    private void OnValidate()
	{
		var ligth = GetComponent<Light>();
		if (ligth)
		{
            ligth.type = LightType.Point;
            ligth.renderMode = LightRenderMode.ForceVertex;
            ligth.intensity = 1;
            // Color (1, 0.5, 0) at intensity 2 becomes (2, 1, 0). The alpha is dropped.
            Vector4 v = color * intensity;
            ligth.color = new Color(v.x, v.y, v.z);
        }
	}

    private void OnEnable()
    {
        OnValidate();
    }
}
