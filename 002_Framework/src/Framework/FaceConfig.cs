/*
 * Builds a lookup from text keys to ImageInfo records that describe emoji placement. The table is
 * a tab-separated config loaded once through AssetManager; StartLoadConfig fills the singleton
 * Instance and GetFaceInfo reads it.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Framework
{
class FaceConfig  //维护一张转码表 "6"  -->  emoji表情
	{		
		public static readonly FaceConfig Instance = new FaceConfig();


		private string _content = string.Empty;
		private readonly Dictionary<string, ImageInfo> _image_dictionary = new Dictionary<string, ImageInfo>();

		public FaceConfig()
		{
		}

		/// <summary>
		/// Loads the asset only while no text is cached. Otherwise it re-parses the cached text,
		/// which adds nothing because keys already present are skipped.
		/// </summary>
		public void StartLoadConfig()
		{
			if (Norribex.StringUtil.IsNullOrEmpty(_content))
			{
				_LoadWWW();
			}
			else
			{
				_ReadText();
			}
		}

		private void _LoadWWW()
		{
			var textAsset = AssetManager.LoadSync("GameConfig/emoji.txt", null, false, true) as TextAsset;
			if (textAsset != null)
			{
				_content = textAsset.text;
				_ReadText();
			}
		}
		public static string GetWWWPath(string name)
		{
			string path = string.Empty;
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
			{      //读取游戏配置(_Asset文件夹放置的文件会拷贝到这个文件夹中)
				path = "file://" + Application.streamingAssetsPath + "/" + name;
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				path = Application.streamingAssetsPath + "/" + name;
			}
			else
			{
				path = "file://" + Application.streamingAssetsPath + "/" + name;
			}
			return path;
		}
		private void _ReadText()
		{
			// Splitting on \r and \n separately turns each CRLF into an empty entry, which the
			// check below skips. Row 0 is skipped as the header.
			string[] lines = _content.Split(new char[] { '\r', '\n' });
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i] != string.Empty)
				{
					string[] elements = lines[i].Split(new char[] { '\t' });

					ImageInfo imageInfo = new ImageInfo();
					// The key is column 1 and the floats are columns 3 to 5, so a line with fewer
					// than six fields throws.
					imageInfo.X = float.Parse(elements[3]);
					imageInfo.Y = float.Parse(elements[4]);
					imageInfo.Size = float.Parse(elements[5]);
					imageInfo.KeyLength = elements[1].Length;

					if (!_image_dictionary.ContainsKey(elements[1]))
					{
						_image_dictionary.Add(elements[1], imageInfo);
					}
				}
			}
		}

		public Dictionary<string, ImageInfo> GetFaceInfo()
		{
			return _image_dictionary;
		}
	}
}
