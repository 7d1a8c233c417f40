/*
 * Abstract component that, whenever a camera renders its object, publishes that camera's position
 * in the object's local space as a global shader vector.
 */
using UnityEngine;

namespace Norribex
{
	public abstract class ObjectSpace : MonoBehaviour
	{
		private Transform _transform;
        
		internal void OnWillRenderObject()
		{
			// カメラのレンダリング実行時に、シェーダにカメラの座標をグローバル変数で送る
			_transform = transform;
			var campos = _transform.worldToLocalMatrix.MultiplyPoint(Camera.current.transform.position);
			Shader.SetGlobalVector("_Global_ObjectSpaceCameraPos", campos);
		}
	}
}
