/*
 * Trigger that fills a progress image as the active vehicle delivers loads. Stones add 0.05 while
 * the loader controls are active. Sand adds 0.5 in level 3 and 0.34 in level 9 while the scoop
 * controls are active. When the fill reaches 1, three coroutines start together. One swaps to the
 * dumper, one shows an objective for 5 seconds and one enables a collider after 8 seconds. Bricks
 * in level 5 start only the delayed collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RaceServer;
using DG.Tweening;
using EVP;

public class levelSteps : MonoBehaviour {
    public VehicleManager vehicle;
    public levelManage levelmanage;
    public GameObject loader_cntrl, dumper_cntrl, scoop_cntrl, colider, dumper_arrow, objctv1, objctv2;
    /// <summary>
    /// count and count9 feed log output only; count3 is only incremented.
    /// </summary>
    private int count, count3, count9;
	public GameObject image_bg;
	public Image img;
    public CarAudioController audiocontrol;

    private void OnTriggerEnter (Collider other) 
	{   
		// The fillAmount < 1 guard stops counting once the bar is full until a coroutine resets
		// it.
		if (other.CompareTag ("Stone") && loader_cntrl.activeInHierarchy && img.fillAmount < 1) {
			count += 1;

			image_bg.SetActive(true);
			img.fillAmount += 0.05f;

			// Image.fillAmount clamps to 0–1, so an overshoot stores exactly 1 and this equality
			// test still fires.
			if (img.fillAmount == 1 && loader_cntrl.activeInHierarchy) {

                StartCoroutine (LoaderToDumper ());
                StartCoroutine(Start_objective());
                StartCoroutine (OpenColliderLater ());



            }

            Debug.Log("stones are  " + count);

		}

        if (other.CompareTag("sand") && Gameconstant.selectedlevel == 3 && scoop_cntrl.activeInHierarchy && img.fillAmount < 1)
        {
            count3++;

            image_bg.SetActive(true);
            // Two sand hits fill the bar: 0.5, then 1.0.
            img.fillAmount += 0.5f;

            if (img.fillAmount == 1 && scoop_cntrl.activeInHierarchy)
            {
                StartCoroutine(ScooperToDumper());
                StartCoroutine(Start_objective());
                StartCoroutine(OpenColliderLater());
            }
        }

        if (other.CompareTag("sand") && Gameconstant.selectedlevel == 9 && scoop_cntrl.activeInHierarchy && img.fillAmount < 1)
        {
            count9++;

            image_bg.SetActive(true);
            // Three hits: 0.34, 0.68, then 1.02, clamped to 1.
            img.fillAmount += 0.34f;
            Debug.Log("sand is " + count9);

            if (img.fillAmount == 1 && scoop_cntrl.activeInHierarchy)
            {
                StartCoroutine(ScooperToDumper());
                StartCoroutine(Start_objective());
                StartCoroutine(OpenColliderLater());
            }

            
        }

        if (other.CompareTag("Brick") && Gameconstant.selectedlevel == 5)
        {
            StartCoroutine(OpenColliderLater());
        }


    }

	IEnumerator LoaderToDumper()
	{
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.4f, 5f);
        yield return new WaitForSeconds(2);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0f, 5f);

        // The loader loses its tag and is deactivated before the swap, so the "Maincar" lookups
        // below cannot return it.
        levelmanage.loader.gameObject.tag = "Untagged";
        levelmanage.loader.SetActive(false);

        loader_cntrl.SetActive(false);

        Debug.Log("Coroutine Second running...!!");
        vehicle.GetVehicle("Dumper");
        vehicle.cam.cam1.target = GameObject.FindGameObjectWithTag("Maincar").transform;
        vehicle.cam.cam1.targetFixedPosition = GameObject.FindGameObjectWithTag("Maincar").transform.Find("FixedTargetPos");
        dumper_arrow.SetActive(true);
        // Re-binds the engine audio to the object now tagged "Maincar".
        audiocontrol.AudioControl();
        // Emptying the bar reopens the fillAmount < 1 guard for the next load.
        img.fillAmount = 0f;
        image_bg.SetActive(false);



    }
    IEnumerator ScooperToDumper ()
	{
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.4f, 5f);
        yield return new WaitForSeconds(2);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0f, 5f);

        levelmanage.scooper.gameObject.tag = "Untagged";
        // Mirrors LoaderToDumper, retiring the scooper instead of the loader.
        levelmanage.scooper.SetActive(false);

        scoop_cntrl.SetActive(false);

        Debug.Log("Coroutine Second_3 running...!!");
        vehicle.GetVehicle("Dumper");
        vehicle.cam.cam1.target = GameObject.FindGameObjectWithTag("Maincar").transform;
        vehicle.cam.cam1.targetFixedPosition = GameObject.FindGameObjectWithTag("Maincar").transform.Find("FixedTargetPos");
        dumper_arrow.SetActive(true);
        audiocontrol.AudioControl();
        img.fillAmount = 0f;
        image_bg.SetActive(false);

    }

    IEnumerator OpenColliderLater()
	{
		yield return new WaitForSeconds(8);
		colider.SetActive(true);
	}

    /// <summary>
    /// Sets the objective text for levels 1, 3 and 9; other levels keep objctv2's current text.
    /// objctv1 shows for 5 seconds.
    /// </summary>
    IEnumerator Start_objective()
    {
        if (Gameconstant.selectedlevel == 1)
        {
            objctv2.GetComponent<Text>().text = ("Follow the direction and drop these Stones.");
            // Level 1 also swaps the dump marker for the drop marker.
            levelmanage.dumpStonesHere.SetActive(false);
            levelmanage.dropStonesHere.SetActive(true);
        }
        else if (Gameconstant.selectedlevel == 3 || Gameconstant.selectedlevel == 9)
        {
            objctv2.GetComponent<Text>().text = ("Need some Sand for material usage, Drop to required destinantion.");
        }
        objctv1.SetActive(true);
        yield return new WaitForSeconds(5);
        objctv1.SetActive(false);
    }
}
