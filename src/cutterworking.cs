/*
 * Runs the stone-cutting stage for the cutter vehicle while it holds the "Maincar" tag. Touching a
 * Stone starts the blade and sound. After cuttersec seconds, MoveToNextTask swaps that stone for
 * its cut version. The third cut also runs complete, which fades the camera, shows the finish
 * dialog, saves progress and sends ads and analytics. Reaching a park trigger after a cut hands
 * control to the Dumper through VehicleManager.
 */
using UnityEngine;
using System.Collections;
using TouchScript.Gestures;

public class cutterworking : MonoBehaviour {
	public GameObject cutterSound;

	public GameObject dialog_cmplt;
	public GameObject sound_GP;
	public GameObject cutterbtn;
	public GameObject cutter;
	public GameObject particles;
	private bool playparticles;
	private bool cutterbtnPress;
	/// <summary>
	/// Blocks further Stone hits until MoveToNextTask resets it, so each stone advances counter
	/// only once.
	/// </summary>
	private bool once;
	private bool levelComplete;
	private bool cuttingdone;
	/// <summary>
	/// Counts the stones touched. MoveToNextTask reads it as 1, 2, or anything else for the final
	/// stone.
	/// </summary>
	private int counter;
	public GameObject Mainparking;
	public GameObject cutterparking;
	public GameObject dumperparking;
	public VehicleManager vehicle;
	public GameObject bigstone;
	public GameObject bigStoneTwo;
	public GameObject bigStoneThree;
	public GameObject smallstone;
	public GameObject smallBarkTwo;
	public GameObject smallBarkThree;
	public GameObject cutterdialoge;
	public GameObject drivedialoge;
	public GameObject particle;
	private bool done = false;
	private bool done1 = false;
	float cuttersec = 5f;
	
	// Use this for initialization
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("doen1 : " + done1);
		Debug.Log("playpartcles : " + playparticles);
		Debug.Log("cutterbtnPress : " + cutterbtnPress);
		if (tag == "Maincar") {
			if(playparticles && cutterbtnPress)
			{
				Debug.Log("add in start size");
			}
			else if(!playparticles && !cutterbtnPress)
			{
				Debug.Log("neg in start size");
			}
			
			if (cutterbtnPress) {
				// Turns the blade about its x axis each frame while cutterbtnPress is set, whether
				// a stone hit or the UI button set it.
				cutter.transform.Rotate(new Vector3(Time.timeScale + 20f,0,0));
			}
		}

		
	}
	
	IEnumerator complete()  //this is called when collided with last target
	{				
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1.4f,5);
		yield return new WaitForSeconds(2f);
		Debug.Log("complete coortune");
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0f,5);
		dialog_cmplt.SetActive(true);
		sound_GP.SetActive(false);
		GameObject.FindGameObjectWithTag("Maincar").gameObject.SetActive(false);
		// Saves the next level only when that raises the stored value. With levelno 3,
		// selectedlevel 3 gives 2 < 3 and saves 4, while selectedlevel 2 leaves it unchanged.
		if(PlayerPrefs.GetInt("levelno")-1< Gameconstant.selectedlevel)
		{
			PlayerPrefs.SetInt("levelno", Gameconstant.selectedlevel + 1);
		}
		ConsoliAds.Instance.ShowInterstitial(3);
		print("ON SUCCESS INDEX : 3");
		
		ConsoliAds.Instance.ShowBanner(0);
		print("BANNER SHOWN INDEX : 0");
		
		GA_Analytics.LogScreen("Gameplay Level "+Gameconstant.selectedlevel.ToString()+" Complete Screen");
		GA_Analytics.LogEvent("Level Progression","Level "+Gameconstant.selectedlevel.ToString()+" Successful",0);	
	}
	
	IEnumerator MoveToNextTask()
	{
		yield return new WaitForSeconds(cuttersec);
		Debug.Log("Move To Next Task");
		cuttingdone = true;
		if(counter==1)
		{
			bigstone.SetActive(false);
			cutterSound.SetActive(false);
			smallstone.SetActive(true);
		}
		else if(counter==2)
		{
			bigStoneTwo.SetActive(false);
			cutterSound.SetActive(false);
			smallBarkTwo.SetActive(true);
		}
		else
		{
			bigStoneThree.SetActive(false);
			cutterSound.SetActive(false);
			smallBarkThree.SetActive(true);
			StartCoroutine(complete());
		}
		// Clearing once lets the next Stone contact start another cut.
		playparticles = false;
		once = false;
		cutterbtnPress = false;
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(tag == "Maincar")
		{
			if(coll.gameObject.tag == "Stone" && !once){
				cutterSound.SetActive (true);
				once = true;
				counter++;
				print("COUNTER : " + counter);
				cutterbtnPress = true;
				playparticles = true;
				StartCoroutine(MoveToNextTask());
			}
			
			if(coll.gameObject.tag=="park")
			{
				if(!done1)
				{
					cutterbtn.SetActive(true);
					done1 = true;
				}
				// The main parking marker and the touched park trigger are hidden on every park
				// contact. The button and the dialog appear only on the first one.
				Mainparking.transform.GetChild(0).gameObject.SetActive(false);
				coll.gameObject.SetActive(false);
				if(!done)
				{
					done = true;
					cutterdialoge.GetComponent<Animation>().Play("dialogeAnimation");
				}
				if(cuttingdone)
				{
					// Dropping the Maincar tag makes this script's Update and trigger checks skip
					// this vehicle before the Dumper is selected.
					tag = "Untagged";
					vehicle.GetVehicle("Dumper");
					cutterparking.transform.GetChild(0).gameObject.SetActive(false);
					dumperparking.transform.GetChild(0).gameObject.SetActive(true);
				}
			}
		}
	}
	
	void OnTriggerExit(Collider coll)
	{
		if(coll.gameObject.tag == "stone")
		{
			cutterSound.SetActive(false);
			playparticles = false;
			cutterbtnPress = false;
			// Cancels a pending MoveToNextTask, so leaving the stone early does not swap it.
			StopAllCoroutines();
		}
	}
	
	public void CutterButtonPress()
	{
		Debug.Log("cutter button press");
		cutterbtnPress = true;
	}
	public void CutterButtonRelease()
	{
		cutterbtnPress = false;
	}
}
