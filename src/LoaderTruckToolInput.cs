using UnityEngine;
using UnityEngine.UI;

public class LoaderTruckToolInput : MonoBehaviour {
	public static bool loaderBar = false;
    public  SoundManager sound1;

	// Use this for initialization
	void Start () {
		loaderBar = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/* --------------- Buttons On Release Functions  --------- */


	public void ReleaseButton()
	{
		
		// Resetting to 0.5 stops the arm, since it rotates only while the slider is above or below
		// that value.
		GameObject.Find ("LoaderArm").GetComponent <Slider>().value = 0.5f;
		loaderBar = false;
        sound1.StopCollisionSound();

    }

	public void RotateArm()
	{
        sound1.playCollision();

        loaderBar = true;
	}

		
}
