/*
 * Points the main camera's SmoothFollow and a VehicleCameraController at the vehicle tagged
 * "Maincar". Start sets the default view from the car's "CamerasPos" children, then applies
 * level-specific distances. It skips all of this in level 7. ChangeCam cycles five presets, each
 * giving both cameras a target, distance and height. SetDefaultCamPos must run before ChangeCam,
 * because it fills the Cameras field that ChangeCam reads.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using EVP;

public class CameraController : MonoBehaviour {
    public GameObject MainCam;
    private GameObject Cameras;
    public VehicleCameraController cam1;
    /// <summary>
    /// Starts at 2 to match the view SetDefaultCamPos picks, so the first ChangeCam call moves to
    /// preset 3.
    /// </summary>
    int cam = 2; 
    // Use this for initialization
	void Start () {

        // FindGameObjectWithTag returns only active objects and null when none match, which the
        // implicit Unity object-to-bool test turns into false.
        if (GameObject.FindGameObjectWithTag("Maincar") && Gameconstant.selectedlevel != 7)
        {
            SetDefaultCamPos(GameObject.FindGameObjectWithTag("Maincar"));
            // Runs after SetDefaultCamPos, so cam1 ends up following the car root rather than the
            // CamerasPos child that call assigned.
            cam1.target = GameObject.FindGameObjectWithTag("Maincar").transform;
            // Transform.Find searches direct children only and yields null if "FixedTargetPos" is
            // absent.
            cam1.targetFixedPosition = GameObject.FindGameObjectWithTag("Maincar").transform.Find("FixedTargetPos");
            if (Gameconstant.selectedlevel == 10)
            {
                cam1.smoothFollowSettings.distance = 5;
                cam1.smoothFollowSettings.height = 3;
                cam1.orbitSettings.distance = 5;
            }
            if (Gameconstant.selectedlevel == 4)
            {
                cam1.orbitSettings.distance = 28;
            }
        }
    }


    public void SetDefaultCamPos (GameObject obj)
    {
        // Needs a direct child named "CamerasPos" with at least four children, since ChangeCam
        // indexes children 0 to 3.
        Cameras = obj.transform.Find("CamerasPos").gameObject;

        MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(1).transform;
        MainCam.transform.GetComponent<SmoothFollow>().distance = 1f;
        MainCam.transform.GetComponent<SmoothFollow>().height = 0.2f;
        cam1.target = Cameras.transform.GetChild(1);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    public void ChangeCam()
    {
        // Wraps after 5: from the start value 2, five calls give 3, 4, 5, 1, 2.
        cam++;
        if (cam > 5)
        {
            cam = 1;
        }
        if (cam==1)
        {
            MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0);
            MainCam.transform.GetComponent<SmoothFollow>().distance = 10f;
            MainCam.transform.GetComponent<SmoothFollow>().height = 3f;
            cam1.target = Cameras.transform.GetChild(0);
        }
        else if(cam==2)
        {
            MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(1);
            MainCam.transform.GetComponent<SmoothFollow>().distance = 1f;
            MainCam.transform.GetComponent<SmoothFollow>().height = 0.2f;
            cam1.target = Cameras.transform.GetChild(1);
        }
        else if(cam==3)
        {
            MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(2);
            MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
            MainCam.transform.GetComponent<SmoothFollow>().height = 1f;
            cam1.target = Cameras.transform.GetChild(2);
        }
        else if(cam==4)
        {
            MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(3);
            MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
            MainCam.transform.GetComponent<SmoothFollow>().height = 1f;
            cam1.target = Cameras.transform.GetChild(3);
        }
        else if(cam==5)
        {
            // Same anchor as preset 1 but with height 9 instead of 3.
            MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0);
            MainCam.transform.GetComponent<SmoothFollow>().distance = 10f;
            MainCam.transform.GetComponent<SmoothFollow>().height = 9f;
            cam1.target = Cameras.transform.GetChild(0);
        }
    }
}
