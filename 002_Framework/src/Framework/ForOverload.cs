/*
 * Forwards a ray, a maximum distance and a layer mask to Physics.Raycast, returning whether
 * something was hit and filling hit_info.
 */
using UnityEngine;

namespace Framework
{
	/// <summary>
	/// Overloaded method extensions
	/// </summary>
	public static class ForOverload
	{
		public static bool Raycast(Ray ray, out RaycastHit hit_info, float max_distance, int layer_mask)
		{
			return Physics.Raycast(ray, out hit_info, max_distance, layer_mask);
		}
	}
}
