/*
 * Every frame, gives the whole mesh one colour. Each channel is the absolute sine of elapsed level
 * time at its own speed, shifted by a third of the object's distance from the world origin.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour {
	private Mesh mesh;
	private Color[] meshColors;

	private void Start () {
		// The mesh property returns a copy owned by this object, so the colour writes do not touch
		// other objects sharing the mesh.
		mesh = GetComponent<MeshFilter>().mesh;
		// Sized once to the vertex count and reused each frame; the mesh's vertex count must not
		// change after Start.
		meshColors = new Color[mesh.vertices.Length];
	}

	private void Update () {
		// An object 3 units from the origin gets b = 1, so at time 0 red is |sin 1|, about 0.84.
		float b = transform.position.magnitude/3.0f;

		float r = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad+b));
		float g = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*0.45f+b));
		float bl = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*1.2f+b));

		Color color = new Color(r, g, bl);
		for (int i=0; i<meshColors.Length; i++)
			meshColors[i] = color;
		mesh.colors = meshColors;
	}
}
