/*
 * Counts repair and paint objects this object touches, destroying each one, and checks the count
 * every frame against a per-level target. On level 2, reaching 22 starts the level manager's next
 * objective. On level 8, reaching 208 runs a coroutine that fades the camera, shows the completion
 * dialog, hides the main car, saves progress and triggers ads and analytics. One flag keeps either
 * action from firing more than once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class RepairRoad : MonoBehaviour
{   public levelManage refLevelManager;
    public GameObject sound_GP;
    /// <summary>
    /// Once set, this flag stays set for the life of the component.
    /// </summary>
    bool once;
    /// <summary>
    /// Because the field is public, it can start at an inspector value rather than zero.
    /// </summary>
    public int count = 0;
    public GameObject levelCompleteDialog;
    int totalPlayed;
    public AudioSource LevelCompleteSound;
    AudioSource[] allSources;
    public LookAt  LookAtScript;
    public GameObject ObjPanel;
    public Text Objtext;
    
    
    void Start()
    {

        z = 0;
        totalPlayed = PlayerPrefs.GetInt("LevelComplete");
    }

    // Update is called once per frame
    void Update()
    {
        if(Gameconstant.selectedlevel == 2)
        {
            if(count >= 22)
            {
                if(!once)
                {
                    // Update checks every frame once count reaches 22, so this flag makes the
                    // next objective start only once. The same flag also guards the level 8
                    // branch.
                    once = true;
                    refLevelManager.StartNextObjective();
                }
                
            }
           
        }
        if (Gameconstant.selectedlevel == 8)
        {
            if (count >= 208)
            {
                if (!once)
                {

                    // Without the flag, a new completion coroutine would start on every frame
                    // once count reaches 208.
                    once = true;
                    StartCoroutine(complete());
                }

            }

        }


    }
    void OnTriggerEnter(Collider other)
    {

        // Each of the two tags adds one to the count, and objects with any other tag are left in
        // place.
        if (other.tag == "repair")
        {
            Destroy(other.gameObject);
            count++;
            Debug.Log("count" + count);

        }
        if (other.tag == "paint")
        {

            Destroy(other.gameObject);
            count++;
            print("COUNT : " + count);
        }
    }
    int z;
    /// <summary>
    /// The coroutine waits two seconds between the fade-out and the fade back, then shows the
    /// dialog without waiting for the second fade to finish.
    /// </summary>
    IEnumerator complete()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.4f, 5f);
        yield return new WaitForSeconds(2);
        Debug.Log("complete coortune");
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0f, 5f);
        levelCompleteDialog.SetActive(true);
        sound_GP.SetActive(false);
        GameObject.FindGameObjectWithTag("Maincar").gameObject.SetActive(false);
        // The stored level is raised only when this would increase it. With levelno 5 on level 8,
        // 4 < 8, so levelno becomes 9. With levelno 12, 11 is not below 8, so nothing changes.
        if (PlayerPrefs.GetInt("levelno") - 1 < Gameconstant.selectedlevel)
        {
            PlayerPrefs.SetInt("levelno", Gameconstant.selectedlevel+1);
        }
        ConsoliAds.Instance.ShowInterstitial(3);
        print("ON SUCCESS INDEX : 3");
        ConsoliAds.Instance.ShowBanner(0);
        print("BANNER SHOWN INDEX : 0");
        GA_Analytics.LogScreen("Gameplay Level " + Gameconstant.selectedlevel.ToString () + " Complete Screen");
            GA_Analytics.LogEvent("Level Progression", "Level " + Gameconstant.selectedlevel + " Successful", 0);
        

    }
    /// <summary>
    /// The completion sound is disabled along with every other source, then re-enabled and played
    /// so it is the only one heard.
    /// </summary>
    void MuteSound()
    {
        allSources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource audioS in allSources)
        {
            audioS.GetComponent<AudioSource>().enabled = false;
        }
        LevelCompleteSound.GetComponent<AudioSource>().enabled = true;
        LevelCompleteSound.Play();
    }
}
