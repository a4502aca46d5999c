/*
 * Moves the excavator arm each frame while the crane's upper part is parented under the object
 * tagged "Maincar". It shows the tool controller and swings or tilts the arm parts in steps scaled
 * by Time.deltaTime. The static flags in ExcavatorWorkingToolsInput switch each motion on, and a
 * UI slider found by name picks the direction. The static ScoopNow flag is refreshed every frame
 * from the tool's angle.
 */
using UnityEngine;

public class craneworking : MonoBehaviour
{
	public GameObject CraneUperPart;
	public GameObject CraneUperBar;
	public GameObject craneextendedbaar;
	public GameObject craneTool;
	public GameObject ExcavaotController;

	private float currentspeed;
	private float maxspeed =30;
	/// <summary>
	/// Shared by every instance. Start clears it and Update rewrites it each frame, so readers see
	/// the tool angle from the latest frame.
	/// </summary>
	public static bool ScoopNow=false;
	public GameObject scoopexcavate;
	public GameObject drillerexcavate;
	public GameObject cutterexcavate;

	void Start () {
		ScoopNow = false;
	}
	
	// Update is called once per frame
	void Update () {


		if(CraneUperPart.transform.parent.tag == "Maincar")
		{
			ExcavaotController.SetActive(true);
			if(ExcavatorWorkingToolsInput.rotatecrane)
			{
				CraneUperPart.transform.Rotate(new Vector3(0,Time.deltaTime*ExcavatorWorkingToolsInput.speed*maxspeed,0));

			}

			if(ExcavatorWorkingToolsInput.rotateup)
			{
				// A slider above 0.5 tilts one way and one below 0.5 tilts the other, so exactly
				// 0.5 moves nothing. The limits compare the quaternion x component, not degrees.
				// They are checked before the step, so a step can pass a limit by one frame's
				// rotation.
				if(GameObject.Find("ExcavatorDipper").GetComponent<UnityEngine.UI.Slider>().value>0.5)
				{
					if(CraneUperBar.transform.localRotation.x>=-0.1003226f)
					{
						CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime*-15f,0,0));
					}
				}


				if(GameObject.Find("ExcavatorDipper").GetComponent<UnityEngine.UI.Slider>().value<0.5)
				{
					if(CraneUperBar.transform.localRotation.x<=0.1f)
					{
						CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime*15f,0,0));
					}
				}
			}

			if(ExcavatorWorkingToolsInput.craneextend)
			{
				if(GameObject.Find("ExcavatorBoom").GetComponent<UnityEngine.UI.Slider>().value>0.5)
				{
					if(craneextendedbaar.transform.localRotation.x>=-0.4754253f)
					{
					craneextendedbaar.transform.Rotate(new Vector3(Time.deltaTime*-15f,0,0));
					}
				}


				if(GameObject.Find("ExcavatorBoom").GetComponent<UnityEngine.UI.Slider>().value<0.5)
				{
					if(craneextendedbaar.transform.localRotation.x<=-0.009537593f)
					{
					craneextendedbaar.transform.Rotate(new Vector3(Time.deltaTime*15f,0,0));
					}
				}
			}

			if(ExcavatorWorkingToolsInput.CraneToolflag)
			{
				if(GameObject.Find("ExcavatorTool").GetComponent<UnityEngine.UI.Slider>().value>0.5)
				{
					if(craneTool.transform.localRotation.x >= -0.3603112f)
					{
						craneTool.transform.Rotate(new Vector3(Time.deltaTime*-20f,0,0));
					}
				}


				if(GameObject.Find("ExcavatorTool").GetComponent<UnityEngine.UI.Slider>().value<0.5)
				{
					if(craneTool.transform.localRotation.x<=0.9f)
					{
						craneTool.transform.Rotate(new Vector3(Time.deltaTime*20f,0,0));
					}
				}
			}
		}
		else if(scoopexcavate.tag != "Maincar" && drillerexcavate.tag != "Maincar" && cutterexcavate.tag != "Maincar")
		{
			// The controller is hidden only when none of the three tool objects holds the Maincar
			// tag.
			ExcavaotController.SetActive(false);
		}


		// The value is rounded to two places: an x of -0.196 becomes -0.2 and sets ScoopNow, while
		// -0.194 becomes -0.19 and clears it.
		if(System.Math.Round(craneTool.transform.localRotation.x,2)<=(-0.2f))
		{
			ScoopNow = true;
		}
		else
		{
			ScoopNow = false;
		}
	}
	
}
