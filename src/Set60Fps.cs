/*
 * In Start, asks Unity to render at 60 frames per second by setting Application.targetFrameRate.
 */
using UnityEngine;

public class Set60Fps : MonoBehaviour {

	void Start () {
		Application.targetFrameRate = 60;
	}
}
