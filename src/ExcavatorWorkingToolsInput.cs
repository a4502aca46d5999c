using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buttons of the excavator panel. Pressing a control sets the flag that craneworking reads;
/// releasing clears them all and puts the sliders back to 0.5.
/// </summary>
public class ExcavatorWorkingToolsInput : MonoBehaviour {
	public static bool rotatecrane;
	public static bool rotateup;
	public static bool craneextend;
	public static bool CraneToolflag;
	public static float speed;

	// Use this for initialization
	void Start () {
		rotatecrane = false;
		rotateup = false;
		craneextend = false;
		CraneToolflag = false;
		speed = 0f;
	}

	/* --------------- Buttons On Press Functions  --------- */

	public void RotateLeft()
	{
		speed = -1f;
		rotatecrane = true;
	}
	public void RotateRight()
	{
		speed = 1f;
		rotatecrane = true;
	}
	public void RotateUp()
	{
		rotateup = true;
	}
	public void CraneExtend()
	{
		craneextend = true;
	}
	public void CraneTool()
	{
		CraneToolflag = true;
	}

	/* --------------- Buttons On Release Functions  --------- */

	public void ReleaseButton()
	{
		GameObject.Find ("ExcavatorDipper").GetComponent <Slider>().value = 0.5f;
		GameObject.Find ("ExcavatorBoom").GetComponent <Slider>().value = 0.5f;
		GameObject.Find ("ExcavatorTool").GetComponent <Slider>().value = 0.5f;
		rotatecrane = false;
		rotateup = false;
		craneextend = false;
		CraneToolflag = false;
	}
}
