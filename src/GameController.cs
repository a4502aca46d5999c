using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Handlers for on-screen buttons. They set drive flags on a CarController, show and hide dialogs,
/// and control Time.timeScale and scene reloads. Shared state lives in the static Constants,
/// Gameconstant and PlayerPrefs "LevelNo".
/// </summary>
public class GameController : MonoBehaviour {

	public GameObject pausedialog;
	public GameObject rateusdialoge;
	public CarController carscript;
	public SoundManager sound1;
	public GameObject gearup;
	public GameObject geardown;
	public GameObject gearNeutral;
	public GameObject ObjectiveDialoge;
	public GameObject stopdialoge;
	public GameObject liftFromtrain;
	public GameObject liftFromStation;
	public GameObject horn;

	/// <summary>
	/// Gear step for the three gear buttons, starting at 1. Only 1, 2 and 3 are ever reached.
	/// </summary>
	int gearno=1;
	void Start () {

		// Levels 1, 9 and 10 skip the tag lookup. For those levels, carscript has to come from
		// GetCarController, SetControllers or the inspector before the drive handlers read it.
		if (Gameconstant.selectedlevel != 1 && Gameconstant.selectedlevel != 9
			&& Gameconstant.selectedlevel != 10) {

			carscript = GameObject.FindGameObjectWithTag ("Maincar").GetComponent<CarController> ();
		}

	}
	public void GetCarController()
	{
		carscript = GameObject.FindGameObjectWithTag ("Maincar").GetComponent<CarController> ();
	}
	public void SetControllers(GameObject obj)
	{
		carscript = obj.GetComponent<CarController> ();
	}
	void Update () {


	}

	/// <summary>
	/// Gear buttons form a fixed cycle on gearno: GearBack acts only at 1, GearNeutral only at 2,
	/// GearForward only at 3 and sets it back to 1. Any other press only plays the click.
	/// </summary>
	public void GearForward()
	{
		
		sound1.playClickSound ();
		if(gearno==3)
		{
			gearup.SetActive (false);
			geardown.SetActive (true);
			gearNeutral.SetActive (false);
			gearno = 1;
		}





	}
	public void GearNeutral()
	{
		sound1.playClickSound ();

			
			Debug.Log ("in gearneutral");
		if(gearno==2)
		{

			gearup.SetActive (true);
			geardown.SetActive (false);
			gearNeutral.SetActive (false);
			gearno++;
		}

	}
	public void GearBack()
	{
		
		sound1.playClickSound ();
		if(gearno==1)
		{
			geardown.SetActive (false);
			gearup.SetActive (true);
			gearNeutral.SetActive (false);
			gearno++;
		}

	}




	public void ApplyBreak()
	{
		// Every drive handler does nothing unless Constants.gameStart is set.
		if(Constants.gameStart)
		{
			carscript.apply_brakes = true;
			// Braking also cuts the gas, so the two flags are not both on after this call.
			carscript.apply_gas = false;

		}
	}
	public void RemoveBreak()
	{
		if(Constants.gameStart)
		{
			carscript.apply_brakes = false;

		}
	}

	public void ReverseStart()
	{
		if(Constants.gameStart)
		{

			carscript.apply_gas = true;
			// Reverse uses the same apply_gas flag as forward, with isForwardGear false.
			// ReverseStop leaves the gear at reverse.
			carscript.isForwardGear = false;
		}
	}

	public void ReverseStop()
	{
		if(Constants.gameStart)
		{

			carscript.apply_gas = false;
			carscript.isForwardGear = false;
		}
	}
	public void AccelerationStart()
	{
		if(Constants.gameStart)
		{
			carscript.isForwardGear = true;
			carscript.apply_gas = true;
			// Accelerating also releases the brake.
			carscript.apply_brakes = false;
		}
	}

	public void AccelerationStop()
	{
		if(Constants.gameStart)
		{
			carscript.apply_gas = false;
		}
	}

	public void Headlights()
	{
		GameObject car = GameObject.FindGameObjectWithTag ("Maincar");
		// Flips the "FrontLights" child on each press, finding the car by tag every time.
		car.transform.Find ("FrontLights").gameObject.SetActive (!car.transform.Find ("FrontLights").gameObject.activeSelf);
	}

	IEnumerator SteerShow()
	{
		Debug.Log ("steer show");
		yield return new WaitForSeconds(2);
		Debug.Log ("after wait");
	}

	public void pausebtnClicked()
	{
		if (Constants.gameStart) {
			// The counter stops at 2. For example, after two pauses it reads 2, so the next
			// MainMenubtnClicked shows the rate dialog and resets the counter to 0, and a later
			// click loads scene 0.
			if (Constants.rateuscounter < 2) {
				Debug.Log ("Rate us counter value in pause btn : " + Constants.rateuscounter);
				Constants.rateuscounter++;
			}
			Constants.gamePause = true;
			pausedialog.SetActive (true);
			sound1.playClickSound ();
			// The game stays frozen until a resume, restart or dialog-closing handler sets the
			// time scale back to 1.
			Time.timeScale = 0f;
		}

	}

	public void ResumebtnClicked()
	{
		pausedialog.SetActive (false);
		sound1.playClickSound ();
		Time.timeScale = 1f;
	}
	public void PauseRestartbtnClicked()
	{
		StartCoroutine (SteerShow ());
		// Time.timeScale is static and carries over into the reloaded scene, so it is restored
		// before the load.
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
		sound1.playClickSound ();
	}
	public void RestartbtnClicked()
	{
		sound1.playClickSound ();
		Time.timeScale = 1f;
       // Steps the saved LevelNo back by one when it differs from the level being played. For
       // example, LevelNo 5 and selectedlevel 4 gives LevelNo 4; a LevelNo of 0 is left alone.
       if(PlayerPrefs.GetInt("LevelNo")>=1 && Gameconstant.selectedlevel!=PlayerPrefs.GetInt("LevelNo"))
        {
            int levelnum = PlayerPrefs.GetInt("LevelNo")-1;
            Debug.Log("leve; num : " + levelnum);
            PlayerPrefs.SetInt("LevelNo",levelnum);
            
        }
		Application.LoadLevel(Application.loadedLevel);
	}

	public void MainMenubtnClicked()
	{
		sound1.playClickSound ();
		if(Constants.rateuscounter==2)
		{
			Debug.Log ("Rate us counter value in menu btn : " + Constants.rateuscounter);
			rateusdialoge.SetActive (true);
			Time.timeScale = 1f;
			Constants.rateuscounter = 0;
		}
		else
		{
			StartCoroutine (SteerShow ());
			Debug.Log("main menu clicked");
			Time.timeScale = 1f;
			// Loads the scene at build index 0.
			Application.LoadLevel(0);
		}

	}
	public void NextLevelBtnClicked()
	{
		sound1.playClickSound ();
		Debug.Log ("NextLevelClicked");
		Time.timeScale = 1f;
        Debug.Log("playerpref value : " + PlayerPrefs.GetInt("LevelNo"));
		// The next level is loaded only when LevelNo is at most 10. Above that, nothing loads.
		if (PlayerPrefs.GetInt ("LevelNo") <= 10) {
			// Reloads the same scene; the level played comes from the incremented selectedlevel.
			Gameconstant.selectedlevel++;
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	public void ObjectiveDialogeOff()
	{
		sound1.playClickSound ();
		ObjectiveDialoge.SetActive (false);
		Time.timeScale = 1f;
	}

	public void StopTrainDialoge()
	{
		sound1.playClickSound ();
		// Each dialog closer hides its panel and restores the normal time scale.
		stopdialoge.SetActive (false);
		Time.timeScale = 1f;
	}

	public void LiftFromTrain()
	{
		sound1.playClickSound ();
		liftFromtrain.SetActive (false);
		Time.timeScale = 1f;
	}
	public void LiftFromStation()
	{
		sound1.playClickSound ();
		liftFromStation.SetActive (false);
		Time.timeScale = 1f;
	}
	public void hornclicked()
	{
		Debug.Log ("horn sound clicked");
		sound1.hornSound ();
	}

	public void ResetBike()
	{
		if (Constants.gameStart) 
		{
			// Only raises the crash flag; the reset itself is not done here.
			Constants.BikeCrash = true;
		}
	}


}
