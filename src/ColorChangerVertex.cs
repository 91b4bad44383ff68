/*
 * Every frame, colours each vertex separately. The three channels are absolute sines of elapsed
 * time at different speeds, offset by that vertex's distance from the mesh's local origin, so
 * colour bands ripple outward.
 */
using UnityEngine;

public class ColorChangerVertex : MonoBehaviour {
	private Mesh mesh;
	private Color[] meshColors;

	private void Start () {
		mesh = GetComponent<MeshFilter>().mesh;
		meshColors = new Color[mesh.vertices.Length];
	}

	private void Update () {

		for (int i=0; i<meshColors.Length; i++) {
			// Local vertex position, so a vertex at (0,1,0) gets c = 1 however the object is
			// placed in the world.
			float c = mesh.vertices[i].magnitude;
			float r = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad+c));
			float g = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*0.45f+c));
			float b = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*1.2f+c));
			meshColors[i] = new Color(r, g, b);
		}
		mesh.colors = meshColors;
	}
}
