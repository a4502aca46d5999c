using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    public CameraController cam;
    public GameController controllers;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Find searches direct children or a slash path only; an unknown name throws a
    /// NullReferenceException.
    /// </summary>
    public void GetVehicle(string name)
    {
        // Unity throws if "Maincar" is not defined as a project tag.
        transform.Find(name).transform.tag = "Maincar";
        cam.SetDefaultCamPos(transform.Find(name).gameObject);
        controllers.SetControllers(transform.Find(name).gameObject);
    }
}
