/*
 * Blurs a camera's final image. OnRenderImage halves the resolution, runs three rounds of a
 * two-pass blur with a growing blur size, and writes the result to the destination.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 挂到摄像机上显示场景模糊
/// </summary>
[RequireComponent(typeof(Camera))]
public class SceneBlur : MonoBehaviour
{
	private Material _blur;
    /// <summary>
    /// Created on first access and reused after that.
    /// </summary>
    private Material blurMat
    {
        get
        {
            if(_blur == null)
            {
                _blur = new Material(Framework.AssetManager.FindShader("Material/Blur.mat"));
            }

            return _blur;
        }
    }


    private int     SampleDownSize  = 2;

    private int     SampleDownCount = 3;

    public  float   _BlurSize;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if(blurMat != null)
        {
			// Temporaries use half size in each axis; for example, 1920x1080 becomes 960x540.
			RenderTexture rtT0 = RenderTexture.GetTemporary(src.width/SampleDownSize, src.height/SampleDownSize, 24, RenderTextureFormat.ARGB32);

            Graphics.Blit(src, rtT0);

			for(int i = 0; i < SampleDownCount; i++)
            {
                // The rounds use blur sizes 1.0, 1.6 and 2.2.
                blurMat.SetFloat("_BlurSize", 1.0f + i * 0.6f);

				RenderTexture rt2 = RenderTexture.GetTemporary(src.width/SampleDownSize, src.height/SampleDownSize, 24, RenderTextureFormat.ARGB32);
				Graphics.Blit(rtT0, rt2, blurMat, 0);
				// Each temporary is released once its contents are passed on, so at most two are
				// held at once.
				RenderTexture.ReleaseTemporary(rtT0);

				rtT0 = RenderTexture.GetTemporary(src.width/SampleDownSize, src.height/SampleDownSize, 24, RenderTextureFormat.ARGB32);
				Graphics.Blit(rt2, rtT0, blurMat, 1);
				RenderTexture.ReleaseTemporary(rt2);
            }

			Graphics.Blit(rtT0, dest);
			RenderTexture.ReleaseTemporary(rtT0);
        }
        else
        {
            // Without a material the image passes through unchanged.
            Graphics.Blit(src, dest);
        }
    }

}
