/*
 * Turns global fog off while this camera renders, then restores the value read at Start.
 */
using UnityEngine;
public class NoFog : MonoBehaviour
{
    private bool doWeHaveFogInScene;
    void Start()
    {
        doWeHaveFogInScene = RenderSettings.fog;
    }
    void OnPreRender()
    {
        RenderSettings.fog = false;
    }
    void OnPostRender()
    {
        RenderSettings.fog = doWeHaveFogInScene;
    }
}
