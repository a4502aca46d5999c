/*
 * Drives a scoop that picks up and releases loads through trigger contacts and a forward raycast,
 * sharing its picked flags and counts as statics and reading and writing craneworking.ScoopNow.
 * Touching a "sanddheri" pile while ScoopNow is false loads ice and shrinks the pile by a rule
 * chosen from icecount, and the second load reveals a completion trigger. Touching the dumper, or
 * a raycast hit, while ScoopNow is true releases the load: ice shrinks away through chained
 * coroutines and stone is spawned as a new object. Entering "destination" fades into a cutscene,
 * and five seconds later Complete saves progress and shows the completion dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoopWorking : MonoBehaviour {

	public GameObject message;


	public GameObject sound_GP;
	bool onceLevelThree;

	public GameObject dialog_cmplt;

	public GameObject scoop;
	public GameObject scoopice;
	public GameObject scoopstone;

	public GameObject levelThreeCompleteTrigger;
	public GameObject dropedice;
	public GameObject dropedStone;

	RaycastHit hit;
	public float distance = 1;
	public static int icecount;
	public static bool icepicked = false;
	public static bool stonepicked;
	public static int stonecount;
	bool ScoopDone;
	public bool ExcavatorParked;
	GameObject mainparking;
	GameObject scoopparking;
	GameObject dumperparking2;
	public GameObject ObjectiveDialoge;
	public VehicleManager vehicle;
	public GameObject DumperTruck;
	GameObject parkings;

	public GameObject levelManager;
	public GameCompleteScript gamecond;

	public GameObject holeTwo;
	public GameObject holeThree;
	public GameObject planeTwo;
	public GameObject planeThree;
	public GameObject cutsceneCamera;

	bool done1;
	bool done;


	// Use this for initialization
	void Start () {
		// Statics outlive this component, so all four are reset whenever the scene starts.
		icepicked = false;
		icecount = 0;
		stonecount = 0;
		stonepicked = false;
	}
    IEnumerator ChotiKrDeyIceDheriKo()
    {
		print ("ChotiKrDeyIceDheriKo");
        yield return new WaitForSeconds(0.1f);
        if (icecount == 1 && scoopice.transform.localScale.y >= 80.0f)
        {
            scoopice.transform.localScale= new Vector3(scoopice.transform.localScale.x, scoopice.transform.localScale.y - 0.1f, scoopice.transform.localScale.z - 0.05f);
        }
        else
        {
            StopAllCoroutines();
        }

        StartCoroutine(ChotiKrDeyIceDheriKo());
    }

	void OnTriggerStay(Collider coll)
	{
		

		Debug.Log ("triggered with : " + coll.gameObject.tag);
		print ("CHECK THIS : " + craneworking.ScoopNow);


		// The icepicked guard makes icecount rise once per load rather than once per physics step
		// of contact. The pile keeps shrinking on every step while the count stays the same.
		if (coll.gameObject.tag == "sanddheri" && !craneworking.ScoopNow) {
			
			if (!icepicked) {
				icecount += 1;
				icepicked = true;
			}
			scoopice.SetActive (true);

			// The carried ice is reset to 1.5 on every step of contact, so any earlier shrinking
			// of it is undone.
			scoopice.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);

			Debug.Log ("scoopice scale : " + coll.gameObject.transform.localScale.z);

			// First load example: a pile at z 1.0 loses 0.05 in z each step while z is at least
			// 0.1, so it stops after about 19 steps at roughly z 0.05.
			if (icecount == 1) {
				if (coll.gameObject.transform.localScale.z >= 0.1f) {
					Debug.Log ("111111111");
					coll.gameObject.transform.localScale = new Vector3 (coll.gameObject.transform.localScale.x, coll.gameObject.transform.localScale.y - 0.01f, coll.gameObject.transform.localScale.z - 0.05f);
				}
			}
			// Second load hides the pile, shows a three-second hint and enables the completion
			// trigger. The scale change still applies to the hidden pile.
			if (icecount == 2) {
				if (coll.gameObject.transform.localScale.z >= 0.05f) {
					Debug.Log ("222222222");
					print ("COMPLETE THE LEVEL HERE....");
					message.transform.GetChild(0).GetComponent<Text>().text = "Reach the checkpoint to your right now.";
					message.SetActive(true);
					StartCoroutine(HideMessage());
                    levelThreeCompleteTrigger.SetActive(true);
					coll.gameObject.SetActive (false);
					coll.gameObject.transform.localScale = new Vector3 (coll.gameObject.transform.localScale.x, coll.gameObject.transform.localScale.y - 0.33f, coll.gameObject.transform.localScale.z - 0.5f);
				}
			}
			if (icecount == 3) {
				if (coll.gameObject.transform.localScale.z >= -0.04) {
					Debug.Log ("3333333");
					coll.gameObject.SetActive (false);
					coll.gameObject.transform.localScale = new Vector3 (coll.gameObject.transform.localScale.x, coll.gameObject.transform.localScale.y - 0.33f, coll.gameObject.transform.localScale.z - 0.5f);
				}
			}
		}



			
		// Releasing ice needs ScoopNow true, and the scoop's first child stays visible until
		// StopParticles ends.
		if (coll.gameObject.tag == "dumperuppercollider" && icepicked && craneworking.ScoopNow) {

			icepicked = false;
			scoop.transform.GetChild(0).gameObject.SetActive (true);
			StartCoroutine (DelayCall (scoopice.gameObject));

		}



		// Instantiate with no parent places the copy at the root, so copying lossyScale into
		// localScale keeps its world size.
		if (coll.gameObject.tag == "dumperuppercollider" && stonepicked == true) {
			Debug.Log ("make new ice");
			if (craneworking.ScoopNow) {
				dropedStone = (GameObject)Instantiate (Resources.Load ("scoopstone1"));
				scoopstone.SetActive (false);
				dropedStone.transform.position = scoopstone.transform.position;
				dropedStone.transform.localScale = scoopstone.transform.lossyScale;
				stonepicked = false;
			}
		}
			

		// Picking a dropped stone hides that object and sets ScoopNow back to false.
		if (coll.gameObject.tag == "DropedStone" && !stonepicked && !craneworking.ScoopNow) {
			scoopstone.SetActive (true);
			coll.gameObject.SetActive (false);
			if (!stonepicked) {
				stonecount += 1;
				stonepicked = true;
			}
			
			craneworking.ScoopNow = false;
		}


	}

	IEnumerator HideMessage()
	{
		yield return new WaitForSeconds (3.0f);
		message.SetActive (false);
	}



	void Update(){

		// Any hit within distance along the scoop's forward ray releases a held load, the same as
		// touching the dumper.
		if (Physics.Raycast (scoop.transform.position, scoop.transform.forward * distance, out hit, distance)) {
			
			// Unlike the dumper path, this release also clears ScoopNow.
			if (craneworking.ScoopNow && icepicked == true) {
				craneworking.ScoopNow = false;
				icepicked = false;
				scoop.transform.GetChild(0).gameObject.SetActive (true);
				StartCoroutine (DelayCall (scoopice.gameObject));

			}
			if (craneworking.ScoopNow && stonepicked == true) {
				dropedStone = (GameObject)Instantiate (Resources.Load ("scoopstone1"));
				scoopstone.SetActive (false);
				dropedStone.transform.position = scoopstone.transform.position;
				dropedStone.transform.localScale = scoopstone.transform.lossyScale;
				stonepicked = false;

			}
		}

	
	}

	IEnumerator Complete( )
	{
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo(1.4f,5.0f);
		yield return new WaitForSeconds (2.0f);
		Debug.Log("complete coroutine");
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo(0.0f,5.0f);
		dialog_cmplt.SetActive (true);
		sound_GP.SetActive (false);
		GameObject.FindGameObjectWithTag ("Maincar").gameObject.SetActive (false);
		// levelno holds one more than the highest cleared level. Example: selectedlevel 3 with a
		// stored value of 3 gives 2 < 3, so 4 is stored. Replaying a lower level never lowers it.
		if(PlayerPrefs.GetInt("levelno")-1 < Gameconstant.selectedlevel){
			PlayerPrefs.SetInt ("levelno", Gameconstant.selectedlevel + 1);
		}
		// The flag keeps the ad and analytics calls from repeating if Complete runs again on this
		// component.
		if(!onceLevelThree)
		{
			onceLevelThree = true;
			ConsoliAds.Instance.ShowInterstitial(3);
			print("ON SUCCESS INDEX : 3");
			ConsoliAds.Instance.ShowBanner(0);
			print("BANNER SHOWN INDEX : 0");
			GA_Analytics.LogScreen("Gameplay Level "+Gameconstant.selectedlevel.ToString()+" Complete Screen");
			GA_Analytics.LogEvent("Level Progression", "Level "+Gameconstant.selectedlevel.ToString()+" Successful", 0);

		}
	}
	/// <summary>
	/// After the fade, swaps the planes for the holes, turns on the cutscene camera and hides the
	/// carried ice's renderer.
	/// </summary>
	IEnumerator ShowCutscene( )
	{
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo(1.4f,5.0f);
		yield return new WaitForSeconds (1.0f);
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo(0.0f,5.0f);

		holeTwo.SetActive (true);
		holeThree.SetActive (true);
		planeTwo.SetActive (false);
		planeThree.SetActive (false);
		cutsceneCamera.SetActive (true);
		scoopice.GetComponent<MeshRenderer> ().enabled = false;
		// Invoke finds the method by its string name, so renaming InvokeLevelComplete breaks this
		// call without any compile error.
		Invoke ("InvokeLevelComplete", 5.0f);
	}


	void InvokeLevelComplete(){
		StartCoroutine (Complete ());
	}


	IEnumerator DelayCall(GameObject ice)
	{
		yield return new WaitForSeconds (1.0f);
		StartCoroutine (StopParticles (ice));
	}
	/// <summary>
	/// Each pass takes 1 off every local axis and starts a new pass until lossyScale.y is 0.5 or
	/// less. With a parent scale of 1, ice at 1.5 reaches 0.5 after one pass. The two-second wait
	/// does not hold back the new pass.
	/// </summary>
	IEnumerator StopParticles(GameObject ice)
	{
		yield return new WaitForSeconds (0.0f);
		Debug.Log ("local scale yyyyyy : " + ice.transform.localScale.z);
		if (ice.transform.lossyScale.y > 0.5f) {
			ice.transform.localScale = new Vector3 (ice.transform.localScale.x-1.0f, ice.transform.localScale.y-1.0f, ice.transform.localScale.z - 1.0f);
			StartCoroutine(StopParticles(ice));
			yield return new WaitForSeconds (2.0f);
		}else {
			yield return new WaitForSeconds(1.0f);
			// Hides the ice first, then the scoop's first child a second later.
			scoopice.SetActive(false);
			yield return new WaitForSeconds(1.0f);
			scoop.transform.GetChild(0).gameObject.SetActive(false);
		}
	
	}

	IEnumerator parkingDelay()
	{
		yield return new WaitForSeconds (1.0f);
		parkings.transform.GetChild (0).gameObject.SetActive (true);
	}

	void OnTriggerEnter(Collider coll)
	{
		// The destination is matched by name and the other objects by tag.
		if (coll.gameObject.name == "destination")
			StartCoroutine (ShowCutscene ());

		if (coll.gameObject.tag == "water") {
			gamecond.LevelFail ();
		}
		if (coll.gameObject.tag == "parking") {
			// Destroy only takes effect at the end of the frame, so retagging first stops other
			// tag checks from matching the object before then.
			coll.gameObject.tag = "Untagged";
			Destroy (coll.gameObject);
		}
	}
}
