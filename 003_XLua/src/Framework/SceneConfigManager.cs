/*
 * Loads the scene camera settings: ReloadConfig reads SceneConfig.txt under
 * Define.CameraConfigPath and, when the read callback fires, replaces the static SceneConfig with
 * the parsed data.
 */
using Cs2Lua;
using Mono.Xml;
using NorribexGame;
using UnityEngine;

namespace Framework
{
	public static class SceneConfigManager
	{
		public static SceneConfigData SceneConfig { get; private set; }
		public static void ReloadConfig()
		{
			string cameraConfig = Define.CameraConfigPath + "SceneConfig.txt";
	        AndroidFilePathUtil.Instance.ReadFileToStrCallback(cameraConfig,(content,success,error)=>
	        {
		        SceneConfig = SceneConfigSettingsReader.ReadSceneConfigString(content, null);
			    Debug.Log("SceneConfig.txt read data");
	        });
		}
		
	}
}
