/*
 * Caches Unity's streaming-assets and persistent-data paths the first time each is read, so later
 * reads return the stored string.
 */
namespace Norribex
{
	using UnityEngine;
	public static class SystemPath
	{
		static string _streaming_asset_path = null;
		static string _peersistent_data_path = null;
		public static string StreamingAssetPath
		{
			get
			{
				if (_streaming_asset_path == null)
					_streaming_asset_path =Application.streamingAssetsPath;
				return _streaming_asset_path;
			}
		}
		public static string PersistentDataPath
		{
			get
			{
				if (_peersistent_data_path == null)
				{
					_peersistent_data_path = Application.persistentDataPath;
					// An empty persistentDataPath is replaced by the canonical path of the current
					// Android activity's files directory.
					if (string.IsNullOrEmpty(_peersistent_data_path))
					{
						Debug.LogWarning("this device get persistentDataPath empty string");
						AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
						_peersistent_data_path = activity.Call<AndroidJavaObject>("getFilesDir").Call<string>("getCanonicalPath");
					}
				}
				return _peersistent_data_path;
			}
		}
	}
}
