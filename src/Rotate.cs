using UnityEngine;

/// <summary>
/// Spins its object one degree per frame about world-up, so speed depends on frame rate.
/// </summary>
public class Rotate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame

	void Update ()
	{
		gameObject.transform.Rotate (new Vector3 (0, 1, 0), 1.0f);
	}
}
