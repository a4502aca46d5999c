/*
 * Builds the scene for the level in Gameconstant.selectedlevel. Most levels follow the same steps.
 * Each enables child (level − 1) of this object, tags its vehicle "Maincar", enables it and copies
 * that child's first child pose onto it. A guide arrow is then aimed at the goal. Level 1 plays a
 * prologue only when a PlayerPrefs key is missing, otherwise it runs LevelOne directly.
 * StartNextObjective later replaces level 1's vehicle with the loader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;
using RaceServer;

public class levelManage : MonoBehaviour {
    public GameObject dumpStonesHere, dropStonesHere, prologueCutscene, prologueCamera, loader, dumper, cutterMachine, scooper, crane, steamRoller, mixerTruck, towerCrane, towerCraneControls, forkLifter, drivingControls, pauseButtonLastLevel,
     stones, woods, rocks, cement, bricks, sand, dumper_bricks, bumpyArea, paintArea, cranePicker, pipe_off1, pipe_off2, arrow_dumper, tpsControls, tpsController;
	/// <summary>
	/// Levels 7 and 9 hide entries 0 to 4, so the array needs at least five elements.
	/// </summary>
	public GameObject[] towerCraneDrivingControls;
    public GameObject[] woodCheckpoints, rollerCheckpoints;
    public LookAt loader_arrow, dumper_arrow, scoper_arrow, crane_Arrow, steamRollerArrow, mixerTruckArrow, forkLifterArrow;
	public SmoothFollow smooth;
	public SWS.splineMove spline;

    public GameController refGameController;
    public GameManager refGameManager;
	public Prologue refPrologue;

	void Start ()
	{
        if (Gameconstant.selectedlevel == 1) {
            // Only the key's presence is checked. It is written before the prologue starts, so
            // every later launch skips to LevelOne even if this prologue is cut short.
            if (!PlayerPrefs.HasKey("Cutscene")){
                PlayerPrefs.SetString("Cutscene", "CutsceneDone");
                drivingControls.SetActive(false);
                prologueCutscene.SetActive(true);
                // LevelOne is not called on this path; the prologue branch leaves the level setup
                // to later calls.
                refPrologue.StartPrologue();
            }
            else
                LevelOne();
        }
        else if (Gameconstant.selectedlevel == 2) {
            // Child indices are level − 1: level 2 uses child 1, level 8 uses child 7. Grandchild
            // 0 of that child is the spawn pose.
            transform.GetChild(1).gameObject.SetActive(true);
            // Other scripts find the driven vehicle by this tag. FindGameObjectWithTag returns
            // only active objects, so the SetActive that follows is needed too.
            steamRoller.gameObject.tag = "Maincar";
            steamRoller.SetActive(true);
            bumpyArea.SetActive(true);
            steamRollerArrow.target = bumpyArea.transform;
            steamRoller.transform.position = transform.GetChild(1).GetChild(0).position;
            steamRoller.transform.rotation = transform.GetChild(1).GetChild(0).rotation;
        }
		else if(Gameconstant.selectedlevel == 3)
		{
            transform.GetChild(2).gameObject.SetActive(true);
            scooper.gameObject.tag = "Maincar";
			scooper.SetActive(true);
            sand.SetActive(true);
			// Needs an "ExcavationSand" object directly under the level 3 group.
			scoper_arrow.target = transform.GetChild(2).transform.Find("ExcavationSand").transform;
			scooper.transform.position = transform.GetChild(2).GetChild(0).position;
			scooper.transform.rotation = transform.GetChild(2).GetChild(0).rotation;
		}
        else if (Gameconstant.selectedlevel == 4) {
            transform.GetChild(3).gameObject.SetActive(true);
            crane.gameObject.tag = "Maincar";
            crane.SetActive(true);
            cranePicker.SetActive(true);
            crane_Arrow.target = cranePicker.transform;
            crane.transform.position = transform.GetChild(3).GetChild(0).position;
            crane.transform.rotation = transform.GetChild(3).GetChild(0).rotation;
        }
        else if (Gameconstant.selectedlevel == 5) {
            transform.GetChild(4).gameObject.SetActive(true);
            dumper.gameObject.tag = "Maincar";
            dumper.SetActive(true);
            dumper_bricks.SetActive(true);
            dumper.transform.position = transform.GetChild(4).GetChild(0).position;
            dumper.transform.rotation = transform.GetChild(4).GetChild(0).rotation;
            // Level 5 aims at grandchild 2 of its group, while level 6 uses grandchild 1.
            dumper_arrow.target = transform.GetChild(4).GetChild(2).transform;
        }
        else if (Gameconstant.selectedlevel == 6) {
            transform.GetChild(5).gameObject.SetActive(true);
            mixerTruck.gameObject.tag = "Maincar";
            mixerTruck.SetActive(true);
            mixerTruck.transform.position = transform.GetChild(5).GetChild(0).position;
            mixerTruck.transform.rotation = transform.GetChild(5).GetChild(0).rotation;
            mixerTruckArrow.target = transform.GetChild(5).GetChild(1).transform;
        }
        else if (Gameconstant.selectedlevel == 7) {
            transform.GetChild(6).gameObject.SetActive(true);
            // Levels 7 and 9 tag no vehicle "Maincar"; the tower crane is driven through
            // towerCraneControls instead.
            towerCrane.SetActive(true);
            towerCraneControls.SetActive(true);
            towerCraneDrivingControls[0].SetActive(false);
            towerCraneDrivingControls[1].SetActive(false);
            towerCraneDrivingControls[2].SetActive(false);
            towerCraneDrivingControls[3].SetActive(false);
            towerCraneDrivingControls[4].SetActive(false);
        }
        else if (Gameconstant.selectedlevel == 8) {
            transform.GetChild(7).gameObject.SetActive(true);
            steamRoller.gameObject.tag = "Maincar";
            steamRoller.SetActive(true);
            paintArea.SetActive(true);
            steamRollerArrow.target = paintArea.transform;
            steamRoller.transform.position = transform.GetChild(7).GetChild(0).position;
            steamRoller.transform.rotation = transform.GetChild(7).GetChild(0).rotation;
        }
        else if (Gameconstant.selectedlevel == 9) {
            transform.GetChild(8).gameObject.SetActive(true);
            // Level 9 moves the tower crane to its group's spawn pose; level 7 leaves it where the
            // scene placed it.
            towerCrane.transform.position = transform.GetChild(8).transform.GetChild(0).transform.position;
            towerCrane.transform.rotation = transform.GetChild(8).transform.GetChild(0).transform.rotation;
            towerCrane.SetActive(true);
            towerCraneControls.SetActive(true);
            towerCraneDrivingControls[0].SetActive(false);
            towerCraneDrivingControls[1].SetActive(false);
            towerCraneDrivingControls[2].SetActive(false);
            towerCraneDrivingControls[3].SetActive(false);
            towerCraneDrivingControls[4].SetActive(false);
        }
        else if (Gameconstant.selectedlevel == 10) {
            transform.GetChild(9).gameObject.SetActive(true);
            drivingControls.SetActive(false);
            pauseButtonLastLevel.SetActive(true);
            // Disables the whole SmoothFollow camera object and enables the third-person controls
            // in place of driving controls.
            smooth.gameObject.SetActive(false);
            tpsControls.SetActive (true);
        }
	}
    /// <summary>
    /// First objective of level 1, reached directly or from outside since it is public. It hides
    /// the prologue, tags and places the cutter machine, places the dumper and aims both arrows.
    /// </summary>
    public void LevelOne() {
        drivingControls.SetActive(true);
        prologueCamera.SetActive(false);
        refPrologue.textBG.SetActive(false);
        // prologueCutscene needs at least four children.
        prologueCutscene.transform.GetChild(0).gameObject.SetActive(false);
        prologueCutscene.transform.GetChild(1).gameObject.SetActive(false);
        prologueCutscene.transform.GetChild(2).gameObject.SetActive(false);
        prologueCutscene.transform.GetChild(3).gameObject.SetActive(false);
        cutterMachine.gameObject.tag = "Maincar";
        cutterMachine.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(true);
        refGameManager.ShowLevelOneObjectiveOne();
        // Runs after the cutter is tagged and active.
        refGameController.GetCarController();
        dumper.SetActive(true);
        stones.SetActive(true);
        loader_arrow.target = stones.transform;
        // Grandchildren 0 and 1 of child 0 are the drive and dumper spawn poses; grandchild 2 is
        // the dumper's goal.
        cutterMachine.transform.position = transform.GetChild(0).GetChild(0).position;
        cutterMachine.transform.rotation = transform.GetChild(0).GetChild(0).rotation;
        dumper.transform.position = transform.GetChild(0).GetChild(1).position;
        dumper.transform.rotation = transform.GetChild(0).GetChild(1).rotation;
        dumper_arrow.target = transform.GetChild(0).GetChild(2).transform;
        arrow_dumper.SetActive(false);
    }
    /// <summary>
    /// Second objective of level 1: swaps the active "Maincar" for the loader at the same spawn
    /// pose and shows the wood checkpoints.
    /// </summary>
    public void StartNextObjective() {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.4f, 5f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0f, 5f);
        // Runs before the loader is tagged, so the lookup returns the vehicle that was active
        // until now. That vehicle keeps its tag but, once inactive, tag lookups skip it.
        GameObject.FindGameObjectWithTag("Maincar").gameObject.SetActive(false);
        refGameManager.ShowLevelOneObjective();
        prologueCamera.SetActive(false);
        refPrologue.textBG.SetActive(false);
        loader.gameObject.tag = "Maincar";
        loader.SetActive(true);
        dumper.SetActive(true);
        woods.SetActive(true);
        for (int i = 0; i < woodCheckpoints.Length; i++)
            woodCheckpoints[i].SetActive(true);
        // Roller checkpoints are hidden so only the wood route shows for this step.
        for (int i = 0; i < rollerCheckpoints.Length; i++)
            rollerCheckpoints[i].SetActive(false);
        loader_arrow.target = woods.transform;
        loader.transform.position = transform.GetChild(0).GetChild(0).position;
        loader.transform.rotation = transform.GetChild(0).GetChild(0).rotation;
        dumper.transform.position = transform.GetChild(0).GetChild(1).position;
        dumper.transform.rotation = transform.GetChild(0).GetChild(1).rotation;
        dumper_arrow.target = transform.GetChild(0).GetChild(2).transform;
        arrow_dumper.SetActive(false);
        refGameController.GetCarController();
        prologueCutscene.transform.GetChild(0).gameObject.SetActive(false);
        prologueCutscene.transform.GetChild(1).gameObject.SetActive(false);
        prologueCutscene.transform.GetChild(2).gameObject.SetActive(false);
        prologueCutscene.transform.GetChild(3).gameObject.SetActive(false);
    }

    /// <summary>
    /// Enables the spline mover and disables SmoothFollow for 11.1 seconds, then swaps them back.
    /// </summary>
    IEnumerator PlaySplineCamera()
	{
		spline.enabled = true;
		smooth.enabled = false;
		yield return new WaitForSeconds(11.1f);
		spline.enabled = false;
		smooth.enabled = true;
	}

	/// <summary>
	/// Disables SmoothFollow for 11.1 seconds without enabling anything in its place.
	/// </summary>
	IEnumerator PauseSmoothFollow()
	{
		smooth.enabled = false;
		yield return new WaitForSeconds(11.1f);
		smooth.enabled = true;
	}
}
