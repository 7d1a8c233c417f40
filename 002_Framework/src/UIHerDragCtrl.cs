/*
 * On each frame with a left mouse press, turns the mouse position into a local point in this
 * object's RectTransform. When Camera is set, it also raycasts from the screen point up to 1000
 * units. It then fetches any FormationItemBehave on the object that was hit.
 */
using UnityEngine;
using Framework;
public class UIHerDragCtrl : MonoBehaviour
{
	public object HeroDrag_Object;
	public Camera Camera;
	void Update()
	{
		_OnMouseDown ();
	}

	void _OnMouseDown()
	{
		if (Input.GetMouseButtonDown (0)) {
			Vector2 vec = new Vector2 (0.0f, 0.0f);
			UnityEngine.RectTransformUtility.ScreenPointToLocalPointInRectangle (this.gameObject.GetComponent<RectTransform> (), Input.mousePosition, UIManager.MainCameraScript, out vec);
			RaycastHit hit;
			Ray ray = Camera != null ? Camera.ScreenPointToRay (Input.mousePosition) : default(Ray);
			// The mask 1 << 27 limits the ray to layer 27 only; with no Camera the ray is never
			// cast.
			if (Camera != null && ForOverload.Raycast (ray, out hit, 1000f, (1 << 27))) {
				if (hit.collider.gameObject != null) {
					FormationItemBehave item = hit.collider.gameObject.GetComponent<FormationItemBehave> ();		
					if (item != null) {
					}
				}
			}
		}
	}
}
