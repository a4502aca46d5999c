/*
 * Exercises the machine levels by handing scripted command strings to Play and Run from the
 * statically imported Game and then checking scene objects looked up by name. Each test starts a
 * level with Play and a level number: 2 for the loader, 3 for the excavator, 5 for bricks, and 4,
 * 7 and 8 for the hooks. It then sends button names, slider values, moves and waits. Scoop chains
 * the pick-and-drop steps that several excavator tests share. The wait lengths matter, because
 * pairs of assertions bracket the moment a change must happen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The loader, the loading bar, the excavator and the hooks.</summary>
public class MachineTests
{
    /// <summary>
    /// Returns the x component of the local rotation quaternion, not an angle in degrees, so the
    /// ranges below are quaternion values. GameObject.Find returns null for a missing or inactive
    /// object, so an absent name fails with an exception.
    /// </summary>
    static float ArmAngle(string name) { return GameObject.Find(name).transform.localRotation.x; }

    [Fact]
    public void TheLoaderArmFollowsItsSliderWithinItsLimits()
    {
        // Two seconds at full slider bring the arm to about -0.17 and start the tool sound.
        Play(2, "levelManage.StartNextObjective", "LoaderTruckToolInput.RotateArm", "slider LoaderArm 1", "wait 2");
        Assert.InRange(ArmAngle("Arm"), -0.18f, -0.16f);
        Assert.True(GameObject.Find("GameController").GetComponent<SoundManager>().toolSound.isPlaying);
        // Releasing the button puts the slider back to 0.5 and stops the sound, while the arm
        // keeps its pose.
        Run("LoaderTruckToolInput.ReleaseButton", "wait 1");
        Assert.Equal(0.5f, GameObject.Find("LoaderArm").GetComponent<Slider>().value);
        Assert.InRange(ArmAngle("Arm"), -0.19f, -0.16f);
        Assert.False(GameObject.Find("GameController").GetComponent<SoundManager>().toolSound.isPlaying);
        // Eight seconds at each end leave the arm in narrow bands near -0.51 and near 0, which
        // shows that it stops at its limits rather than turning on.
        Run("LoaderTruckToolInput.RotateArm", "slider LoaderArm 1", "wait 8");
        Assert.InRange(ArmAngle("Arm"), -0.52f, -0.505f);
        Run("slider LoaderArm 0", "wait 8");
        Assert.InRange(ArmAngle("Arm"), -0.0096f, 0.01f);
    }

    [Fact]
    public void AFullLoadHandsOverToTheDumperAndOpensTheColliderLater()
    {
        // Moving the woods onto the dumper shows the loading bar at once, and the handover follows
        // within two seconds.
        Play(2, "levelManage.StartNextObjective", "move woods Dumper");
        Assert.True(Shown("LoadingBar"));
        Run("wait 2");
        Assert.Equal("Dumper", Maincar.name);
        Assert.False(Shown("Loader") || Shown("LoaderPanel") || Shown("LoadingBar"));
        Assert.True(Shown("ObjectivePanel"));
        // The collider is still hidden 5.8 seconds after the handover and shown by 6.1 seconds.
        Run("wait 5.8");
        Assert.False(Shown("colider"));
        Run("wait 0.3");
        Assert.True(Shown("colider"));
    }

    [Fact]
    public void BricksInLevelFiveOpenTheColliderWithoutAHandOver()
    {
        // In level 5, bricks open the collider within eight seconds and the loading bar never
        // appears.
        Play(5, "move Maincar Bricks", "wait 8");
        Assert.True(Shown("colider"));
        Assert.False(Shown("LoadingBar"));
    }

    [Fact]
    public void TheExcavatorArmFollowsItsSlidersAndScoopsFromTheToolAngle()
    {
        // The scoop flag turns on between 1 and 1.5 seconds after the tool slider goes to full.
        Play(3, "ExcavatorWorkingToolsInput.CraneTool", "slider ExcavatorTool 1", "wait 1");
        Assert.False(craneworking.ScoopNow);
        Run("wait 0.5");
        Assert.True(craneworking.ScoopNow);
        Run("wait 3");
        Assert.InRange(ArmAngle("Tool"), -0.38f, -0.36f);
        // Releasing the tool resets its slider to 0.5, while the other inputs turn the upper part
        // and bar; the extended bar stays at exactly zero.
        Run("ExcavatorWorkingToolsInput.ReleaseButton", "ExcavatorWorkingToolsInput.RotateLeft", "ExcavatorWorkingToolsInput.RotateUp",
            "ExcavatorWorkingToolsInput.CraneExtend", "slider ExcavatorDipper 1", "slider ExcavatorBoom 0", "wait 1");
        Assert.Equal(0.5f, GameObject.Find("ExcavatorTool").GetComponent<Slider>().value);
        Assert.True(GameObject.Find("UpperPart").transform.localRotation.y < -0.2f);
        Assert.True(ArmAngle("Bar") < -0.1f);
        Assert.Equal(0f, ArmAngle("ExtendedBar"));
        // After release the upper part keeps its turn, and the dipper slider falls back to 0.5.
        Run("ExcavatorWorkingToolsInput.ReleaseButton", "wait 1");
        Assert.True(GameObject.Find("UpperPart").transform.localRotation.y < -0.2f);
        Assert.Equal(0.5f, GameObject.Find("ExcavatorDipper").GetComponent<Slider>().value);
    }

    /// <summary>Picks a load at FROM with the tool raised and drops it into the dumper, then raises the tool again away from it.</summary>
    static void Scoop(string from)
    {
        // The tool is raised at the dumper, then lowered back at Spawn, and each step gets two
        // seconds before release.
        Run("move Maincar " + from, "wait 1", "move Maincar Dumper", "ExcavatorWorkingToolsInput.CraneTool", "slider ExcavatorTool 1", "wait 2",
            "ExcavatorWorkingToolsInput.ReleaseButton", "move Maincar Spawn", "ExcavatorWorkingToolsInput.CraneTool", "slider ExcavatorTool 0", "wait 2",
            "ExcavatorWorkingToolsInput.ReleaseButton");
    }

    [Fact]
    public void ScoopedSandFillsHalfTheBarAndTwoScoopsHandOverToTheDumper()
    {
        Play(3, "move Maincar SandHeap", "wait 1");
        Assert.True(Shown("ScoopSand"));
        // Play(3) is called again so that the scoops below begin from a freshly started level 3
        // rather than from the heap visit.
        Play(3);
        Scoop("SandHeap");
        // One scoop fills half the bar, so the second scoop fills it and hands control to the
        // dumper.
        Assert.Equal(0.5f, GameObject.Find("LoadingFill").GetComponent<Image>().fillAmount);
        Run("wait 1");
        Assert.False(Shown("ScoopSand") || Shown("FallingSand"));
        Scoop("SandHeap");
        Assert.False(Shown("SandHeap") || Shown("Excavator") || Shown("ExcavatorPanel"));
        Assert.Equal("Dumper", Maincar.name);
        Assert.Contains("Sand", GameObject.Find("ObjectiveMessage").GetComponent<Text>().text);
        // The camera must follow the dumper and use its FixedTargetPos child after the handover.
        EVP.VehicleCameraController camera = GameObject.Find("MainCamera").GetComponent<EVP.VehicleCameraController>();
        Assert.Equal(Maincar.transform, camera.target);
        Assert.Equal(Maincar.transform.Find("FixedTargetPos"), camera.targetFixedPosition);
    }

    [Fact]
    public void TheCheckpointShownAtTheSecondScoopLeadsToTheCutsceneThenCompletion()
    {
        Play(3);
        Scoop("SandHeap");
        // Going back to the heap after a single scoop shows the checkpoint message and hides the
        // heap.
        Run("move Maincar SandHeap", "wait 1");
        Assert.Equal("Reach the checkpoint to your right now.", GameObject.Find("MessageText").GetComponent<Text>().text);
        Assert.False(Shown("SandHeap"));
        Run("move Maincar destination", "wait 6");
        Assert.True(Shown("holeTwo") && Shown("cutsceneCamera"));
        Assert.False(Shown("planeTwo") || Shown("CompleteDialog"));
        Assert.False(GameObject.Find("ScoopSand").GetComponent<MeshRenderer>().enabled);
        // The analytics line appears within 2.5 seconds of the cutscene, the completion dialog
        // shows, and levelno becomes 4.
        Assert.Contains("analytics: event Level Progression / Level 3 Successful / 0", Run("wait 2.5"));
        Assert.True(Shown("CompleteDialog"));
        Assert.Equal(4, PlayerPrefs.GetInt("levelno"));
    }

    [Fact]
    public void AStoneScoopedIntoTheDumperIsDroppedThere()
    {
        Play(3);
        Scoop("DropedStone");
        Assert.False(Shown("ScoopStone") || Shown("DropedStone"));
        // The stone clone must end up near the dumper.
        Near(GameObject.Find("Dumper").transform.position, GameObject.Find("scoopstone1(Clone)").transform.position);
    }

    [Fact]
    public void WaterFailsTheExcavatorLevel()
    {
        Play(3, "move Maincar water", "wait 2");
        Assert.True(Shown("FailDialog"));
    }

    [Fact]
    public void TheCraneHookPlacesOnePieceAndPointsTheArrowAtTheNextSpot()
    {
        Play(4, "move Maincar cranePicker");
        Assert.True(Shown("roof1") && Shown("parkingOne"));
        Assert.False(Shown("roof2"));
        Assert.Equal("parkingOne", Maincar.transform.Find("ArrowParent/Arrow").GetComponent<LookAt>().target.gameObject.name);
        // A second visit to the picker does not show parkingTwo.
        Run("move Maincar Spawn", "move Maincar cranePicker");
        Assert.False(Shown("parkingTwo"));

        Play(7, "move Maincar TowerPiece");
        Assert.True(Shown("towerCounterOne") && Shown("parkingOneLevelSeven"));
        Play(8, "move Maincar BlockSwap");
        Assert.True(Shown("blocks2"));
        Assert.False(Shown("blocks1"));
    }

    [Fact]
    public void TheTowHookParksBothDamagedCarsThenTheCraneParkingCompletes()
    {
        Play(4, "move TowHook MainParking");
        Assert.False(GameObject.Find("MainParking").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(GameObject.Find("damagecar1parking").transform.GetChild(0).gameObject.activeSelf);
        Transform carried = GameObject.Find("hook").transform.Find("hookcar1");
        // With argument 2 the hook does not show the carried car; with 1.2 it does.
        Run("move TowHook hookcar1 2");
        Assert.False(carried.gameObject.activeSelf);
        Run("move TowHook hookcar1 1.2");
        Assert.True(carried.gameObject.activeSelf);
        Run("move TowHook damagecar1parking 1.2", "wait 2.5");
        Assert.True(Shown("damagecar1park") && Shown("CompleteDialog"));
        Assert.False(Shown("hookcar1"));
        Run("move TowHook hookcar2 1.2", "move TowHook damagecar2parking 1.2", "wait 1");
        Assert.True(Shown("damagecar2park"));
        Assert.True(GameObject.Find("craneparking").transform.GetChild(0).gameObject.activeSelf);
        // The dialog is hidden first, so the final check proves that the crane parking shows a new
        // one.
        GameObject.Find("CompleteDialog").SetActive(false);
        Run("move TowHook craneparking", "wait 2.5");
        Assert.True(Shown("CompleteDialog"));
    }
}
