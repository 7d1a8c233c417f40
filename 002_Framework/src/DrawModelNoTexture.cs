/*
 * While the left mouse button is held, this paints the three vertices of the mesh triangle under
 * the cursor with CurColor, using the shared mesh's vertex colors. A mesh that has no matching
 * color array starts out all white.
 */
using UnityEngine;

public class DrawModelNoTexture : MonoBehaviour {

	private Color[] colorss;

	public Color CurColor;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton (0)) {
			var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				var meshCollider = hit.transform.GetComponent<MeshCollider>();
				if (meshCollider == null) return;
				var mesh = meshCollider.sharedMesh;
				// Each triangle takes three consecutive slots in mesh.triangles, so for example
				// triangleIndex 5 reads slots 15, 16 and 17.
				var tri_0 = mesh.triangles [hit.triangleIndex*3+0];
				var tri_1 = mesh.triangles [hit.triangleIndex*3+1];
				var tri_2 = mesh.triangles [hit.triangleIndex*3+2];

				colorss = mesh.colors;
				if (colorss == null || colorss.Length != mesh.vertexCount) {
					colorss = new Color[mesh.vertexCount];
					for(int i= 0;i < colorss.Length;i++){
						colorss[i] = new Color (1,1,1,1);
					}
				}
				colorss [tri_0] = CurColor;
				colorss [tri_1] = CurColor;
				colorss [tri_2] = CurColor;

				mesh.colors = colorss;
			}
		}
	}
}
