/*
 * Both public methods start a coroutine that fades the camera out with iTween, waits 2 s of scaled
 * time, fades back in, then shows a dialog, switches off the gameplay sound object, asks
 * ConsoliAds for an interstitial and a banner, and logs the screen and a level-progression event.
 * Only the complete path also deactivates the object tagged Maincar and may raise the saved
 * levelno.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Ends a level for scripts that have no ending of their own: LevelComp runs the level-complete
/// sequence and LevelFail the failure sequence.
/// </summary>
public class GameCompleteScript : MonoBehaviour {
	public GameObject dialog_cmplt;
	public GameObject dialog_fail;
	public GameObject sound_GP;

	public void LevelComp()
	{
		StartCoroutine (complete ());
	}
	public void LevelFail()
	{
		StartCoroutine (fail ());
	}

	IEnumerator complete()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1.4f,5);
		yield return new WaitForSeconds(2f);
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0f,5);
		dialog_cmplt.SetActive(true);
		sound_GP.SetActive(false);
		// This line needs an object tagged Maincar that FindGameObjectWithTag can find when the
		// coroutine resumes.
		GameObject.FindGameObjectWithTag("Maincar").gameObject.SetActive(false);
		// levelno only ever rises here. With levelno 3 and selectedlevel 3, 3 - 1 = 2 < 3, so
		// levelno becomes 4. Replaying level 1 leaves it alone, since 2 < 1 is false. A missing
		// key reads as 0, so 0 - 1 = -1 is below any selectedlevel of 0 or more, and the key gets
		// written.
		if(PlayerPrefs.GetInt("levelno")-1< Gameconstant.selectedlevel)
		{
			PlayerPrefs.SetInt("levelno", Gameconstant.selectedlevel + 1);
		}
		ConsoliAds.Instance.ShowInterstitial(3);
		ConsoliAds.Instance.ShowBanner(0);
		GA_Analytics.LogScreen("Gameplay Level "+Gameconstant.selectedlevel.ToString()+" Complete Screen");
		GA_Analytics.LogEvent("Level Progression","Level "+Gameconstant.selectedlevel.ToString()+" Successful",0);
	}

	IEnumerator fail()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1.4f, 5f);
		yield return new WaitForSeconds (2);
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0f, 5f);
		dialog_fail.SetActive(true);
		sound_GP.SetActive(false);
		ConsoliAds.Instance.ShowInterstitial(4);
		ConsoliAds.Instance.ShowBanner(0);
		GA_Analytics.LogScreen("Gameplay Level " + Gameconstant.selectedlevel + " Failed Screen");
		GA_Analytics.LogEvent("Level Progression", "Level " + Gameconstant.selectedlevel + " Failed", 0);
	}
}
