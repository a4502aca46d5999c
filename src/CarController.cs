using UnityEngine;

/// <summary>
/// Drives a machine from the flags that GameController's buttons set. The machine tagged Maincar
/// answers Constants.BikeCrash by going back to where it stood at its Start.
/// </summary>
public class CarController : MonoBehaviour {
	public bool apply_gas;
	public bool apply_brakes;
	public bool isForwardGear = true;
	public float speed = 10f;
	Vector3 startPosition;
	Quaternion startRotation;

	void Start () {
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	void Update () {
		if (apply_gas && !apply_brakes) {
			transform.position += transform.forward * (isForwardGear ? speed : -speed) * Time.deltaTime;
		}
		if (Constants.BikeCrash && tag == "Maincar") {
			transform.position = startPosition;
			transform.rotation = startRotation;
			Constants.BikeCrash = false;
		}
	}
}
