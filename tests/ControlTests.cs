/*
 * Drives a level through the game's button and camera methods, given as command strings, and
 * checks where the machine ends up, what is shown or printed, and values kept in PlayerPrefs and
 * static game classes. Each fact starts a level with Game.Play and goes on in it with Game.Run;
 * facts that read a stored counter or level number set it first.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;
using static Game;

/// <summary>GameController's buttons, the machine's controller and engine sound, and the camera.</summary>
public class ControlTests
{
    static float Forward { get { return Maincar.transform.position.z; } }

    [Fact]
    public void AcceleratingBrakingAndReversingDriveTheMachine()
    {
        Play(6, "GameController.AccelerationStart", "wait 1");
        // After one second of throttle z lies between 9.9 and 10.4; the braking check below
        // expects z to stay there though the throttle is never released.
        Assert.InRange(Forward, 9.9f, 10.4f);
        Run("GameController.ApplyBreak", "wait 1");
        Assert.InRange(Forward, 9.9f, 10.4f);
        Run("GameController.RemoveBreak", "GameController.ReverseStart", "wait 1");
        Assert.InRange(Forward, -0.4f, 0.4f);
        Run("GameController.ReverseStop", "GameController.AccelerationStart", "GameController.AccelerationStop", "wait 1");
        Assert.InRange(Forward, -0.4f, 0.4f);
    }

    [Fact]
    public void TheGearButtonsActInTurnRoundAfterRound()
    {
        // Seven presses print three lines, so not every press prints; the lines switch between the
        // two forms each time.
        string shown = Play(6, "GameController.GearNeutral", "GameController.GearForward", "GameController.GearBack", "GameController.GearBack",
            "GameController.GearNeutral", "GameController.GearForward", "GameController.GearBack");
        Assert.Equal("+GearUp -GearDown\n-GearUp +GearDown\n+GearUp -GearDown\n", shown);
    }

    [Fact]
    public void PauseFreezesTheGameUntilResumed()
    {
        Constants.rateuscounter = 0;
        // The machine is in FailZone when pausing, yet during three paused seconds the fail dialog
        // stays hidden; it appears only after resuming.
        Play(6, "move Maincar FailZone", "GameController.pausebtnClicked", "wait 3");
        Assert.True(Shown("PauseDialog"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Shown("FailDialog"));
        Run("GameController.ResumebtnClicked", "wait 2");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseDialog"));
        Assert.True(Shown("FailDialog"));
    }

    [Fact]
    public void TheSecondMainMenuPressAfterTwoPausesShowsTheRateUsPrompt()
    {
        Constants.rateuscounter = 0;
        // After this run and three pause presses in a new one the counter reads 2; the next
        // main-menu press shows the prompt instead of loading scene 0 and sets the counter to 0,
        // so the press after loads scene 0.
        Assert.Contains("scene 0", Play(6, "GameController.pausebtnClicked", "GameController.MainMenubtnClicked"));
        Play(6, "GameController.pausebtnClicked", "GameController.pausebtnClicked", "GameController.pausebtnClicked");
        Assert.Equal(2, Constants.rateuscounter);
        Run("GameController.MainMenubtnClicked");
        Assert.True(Shown("RateUsDialog"));
        Assert.Equal(0, Constants.rateuscounter);
        Assert.Contains("scene 0", Run("GameController.MainMenubtnClicked"));
    }

    [Fact]
    public void RestartingReloadsTheLevelAndLowersAStaleLevelNo()
    {
        Play(6, "GameController.AccelerationStart", "GameController.pausebtnClicked");
        // Restarting from pause loads scene 1, puts time scale back to 1 and the machine back at z
        // = 0.
        Assert.Contains("scene 1", Run("GameController.PauseRestartbtnClicked"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Forward);
        // With level 6 playing, a LevelNo of 5 is lowered by one to 4, while a LevelNo of 6 is
        // left as it is.
        PlayerPrefs.SetInt("LevelNo", 5);
        Run("GameController.RestartbtnClicked");
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
        PlayerPrefs.SetInt("LevelNo", 6);
        Run("GameController.RestartbtnClicked");
        Assert.Equal(6, PlayerPrefs.GetInt("LevelNo"));
    }

    [Fact]
    public void TheDialogButtonsCloseTheirDialogs()
    {
        Play(1, "wait 11.2");
        Assert.True(Shown("ObjectiveDialog"));
        Run("GameController.ObjectiveDialogeOff");
        Assert.False(Shown("ObjectiveDialog"));
        // GameObject.Find skips inactive objects, but Transform.Find walks children whatever their
        // state, so the hidden dialogs are reached through Canvas.
        GameObject.Find("Canvas").transform.Find("StopDialog").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("LiftFromTrainDialog").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("LiftFromStationDialog").gameObject.SetActive(true);
        Run("GameController.StopTrainDialoge", "GameController.LiftFromTrain", "GameController.LiftFromStation");
        Assert.False(Shown("StopDialog") || Shown("LiftFromTrainDialog") || Shown("LiftFromStationDialog"));
    }

    [Fact]
    public void HeadlightsToggleAndTheHornSounds()
    {
        Play(6, "GameController.Headlights");
        Assert.True(Shown("FrontLights"));
        Run("GameController.Headlights", "GameController.hornclicked");
        Assert.False(Shown("FrontLights"));
        // In this stub Play only sets isPlaying and nothing clears it, so this holds however long
        // the horn clip is.
        Assert.True(GameObject.Find("GameController").GetComponent<SoundManager>().hornAudio.isPlaying);
    }

    [Fact]
    public void ResetPutsTheMachineInPlayBackAtItsStart()
    {
        // The Dumper ends near z = 10, where the machine stood; ResetBike sends the machine back
        // to z = 0 and clears BikeCrash but leaves the Dumper.
        Play(6, "GameController.AccelerationStart", "wait 1", "GameController.AccelerationStop", "move Dumper Maincar 3", "GameController.ResetBike");
        Assert.Equal(0f, Forward);
        Assert.False(Constants.BikeCrash);
        Assert.InRange(GameObject.Find("Dumper").transform.position.z, 9.9f, 10.4f);
    }

    [Fact]
    public void NextStartsTheLevelAfterTheOneCompleted()
    {
        Play(1, "wait 11.2", "move Maincar BigStone1", "wait 5", "move Maincar Spawn", "move Maincar BigStone2", "wait 5", "move Maincar Spawn",
            "move Maincar BigStone3", "wait 7");
        Assert.Contains("scene 1", Run("GameController.NextLevelBtnClicked"));
        Assert.Equal(2, Gameconstant.selectedlevel);
        Assert.Equal("SteamRoller", Maincar.name);
    }

    [Fact]
    public void TheCameraFollowsTheMachineAndChangesViewInTurn()
    {
        // One ChangeCam press sets the follow target to View3; after a second of driving the
        // camera sits 5 behind and 1 above it, at z between 2 and 4. Two more presses give View1
        // with height 9, two more View2.
        Play(2, "CameraController.ChangeCam");
        SmoothFollow follow = GameObject.Find("MainCamera").GetComponent<SmoothFollow>();
        Assert.Equal("View3", follow.target.gameObject.name);
        Run("GameController.AccelerationStart", "wait 1");
        Near(follow.target.position - 5 * follow.target.forward + Vector3.up, follow.transform.position);
        Assert.InRange(follow.transform.position.z, 2, 4);
        Run("CameraController.ChangeCam", "CameraController.ChangeCam");
        Assert.Equal("View1", follow.target.gameObject.name);
        Assert.Equal(9f, follow.height);
        Run("CameraController.ChangeCam", "CameraController.ChangeCam");
        Assert.Equal("View2", follow.target.gameObject.name);
    }

    [Fact]
    public void TheEnginePitchRisesWithTheThrottleAndFallsWithout()
    {
        Play(6, "GameController.AccelerationStart", "wait 1");
        AudioSource engine = Maincar.GetComponent<AudioSource>();
        Assert.True(engine.isPlaying);
        // AudioSource here keeps pitch as set, so these windows test the game's own values: about
        // 1.29 after one second, 1.41 after three, 0.59 to 0.81 a second after release.
        Assert.InRange(engine.pitch, 1.28f, 1.30f);
        Run("wait 2");
        Assert.InRange(engine.pitch, 1.4f, 1.42f);
        Run("GameController.AccelerationStop", "wait 1");
        Assert.InRange(engine.pitch, 0.59f, 0.81f);
    }
}
