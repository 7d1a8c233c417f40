/*
 * Provides a destroy helper and a deep copy that sends a value through a BinaryFormatter and a
 * memory stream.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace Norribex
{
	// オブジェクトユーティリティ
	public static class ObjectUtil
	{
		// オブジェクトをコンポーネントも含めて消す
		public static void DestoryObject(UnityEngine.Object obj)
		{
			UnityEngine.Object.Destroy(obj);
		}
	}

	public static class ObjectCopier
	{
		// オブジェクトの複製
		public static T Clone<T>(T source)
		{
			// This check runs before the null test, so a non-serializable T throws even when the
			// source is null.
			if(!typeof(T).IsSerializable)
			    throw new ArgumentException("The type must be serializable.", "source");

			// nullチェック
			if(object.ReferenceEquals(source, null))
			    return default(T);

			var formatter = new BinaryFormatter();
			using(var stream = new MemoryStream())
			{
				formatter.Serialize(stream, source);
				// The stream is rewound so that Deserialize reads from the start of the bytes just
				// written.
				stream.Seek(0, SeekOrigin.Begin);
				return (T)formatter.Deserialize(stream);
			}
		}
	}
}
