using UnityEngine;

/// <summary>
/// Turns a guide arrow to face its target every frame.
/// </summary>
public class LookAt : MonoBehaviour {
	public Transform target;

	void Update () {
		if (target != null) {
			transform.LookAt (target);
		}
	}
}
