/*
 * Each frame, while the arm's parent is tagged "Maincar", shows the arm controller and, while the
 * input flag is set, tilts the arm toward whichever side of 0.5 the slider sits. Otherwise the
 * controller is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoaderTruckToolWorking : MonoBehaviour {

	public GameObject LoaderArm;

	public GameObject loaderArmController;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (LoaderArm.transform.parent.tag == "Maincar") {
			loaderArmController.SetActive (true);
			if (LoaderTruckToolInput.loaderBar) {
				if (GameObject.Find ("LoaderArm").GetComponent <Slider> ().value > 0.5) {
					// localRotation.x is the quaternion's x component, not an Euler angle, so both
					// limits bound that component.
					if (LoaderArm.transform.localRotation.x >= -0.505) {
						LoaderArm.transform.Rotate (new Vector3 (Time.deltaTime * -10f, 0f, 0f));
					} 
				}
					else if (GameObject.Find ("LoaderArm").GetComponent <Slider> ().value < 0.5) {
					if (LoaderArm.transform.localRotation.x <= -0.009537593) {
						LoaderArm.transform.Rotate (new Vector3 (Time.deltaTime * 10f, 0f, 0f));
					}
				}
			}
		} 
		else {
			loaderArmController.SetActive (false);
		}
	}
}
