/*
 * Forces the global fog flag to UseFog while this camera renders, then sets back the value read in
 * Start once its rendering ends.
 */
using UnityEngine;

public class CameraFog : MonoBehaviour
{
    //是否开启Fog
    [Tooltip("是否启用Fog")]
    public bool UseFog = false;

    bool revertFogState = true;

    void Start()
    {
        //记录初始的fog情况（如果游戏全局和Camera都启用fog，这可能有问题，目前只会关闭fog）
        revertFogState = RenderSettings.fog;
    }

    void OnPreRender()
    {
        //Camera渲染前，强制修改fog
        RenderSettings.fog = UseFog;
    }

    void OnPostRender()
    {
        //Camera渲染后，恢复fog状态
        RenderSettings.fog = revertFogState;
    }
}
