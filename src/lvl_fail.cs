/*
 * Failure zone: when an object tagged "Maincar" enters, it starts a camera fade. After 2 seconds
 * it shows the fail dialog, hides the gameplay sound object, requests interstitial and banner ads,
 * and logs the failure with the level number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RaceServer;

public class lvl_fail : MonoBehaviour {
	public GameObject dialog_fail,sound_GP;

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("tag kia ata ha " + other.gameObject.tag);
		Debug.Log("name kia ata ha " + other.gameObject.name);
        // The tag is read from the collider's own object, so a car whose collider sits on an
        // untagged child does not trigger this.
        if (other.gameObject.CompareTag("Maincar"))
		{
			StartCoroutine(fail());
			Debug.Log("tag compared...!!");
		}
	}
	/// <summary>
	/// Each qualifying entry starts its own run, since nothing here blocks a repeat.
	/// </summary>
	IEnumerator fail()
	{
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.4f, 5f);
        yield return new WaitForSeconds (2);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0f, 5f);
        Debug.Log ("fail coortune");
		dialog_fail.SetActive(true);
		sound_GP.SetActive(false);
        ConsoliAds.Instance.ShowInterstitial(4);
        print("ON FAILURE INDEX : 4");
        ConsoliAds.Instance.ShowBanner(0);
        print("BANNER SHOWN INDEX : 0");
        GA_Analytics.LogScreen("Gameplay Level " + Gameconstant.selectedlevel + " Failed Screen");
        GA_Analytics.LogEvent("Level Progression", "Level " + Gameconstant.selectedlevel + " Failed", 0);
    }

}
