/*
 * Starts levels through Game.Play and checks what each sets up and how its tasks end: the machines
 * and props of levels 2 to 9, the hand-over at level 10, the level 1 intro and stone cutting, the
 * switch to the loader, the painting on level 8 and the fail zone. Checks read objects by name and
 * tag, the printed ad and analytics lines, and the level kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>Level setup, the level 1 intro, the cutter, the road levels and the fail zone.</summary>
public class LevelTests
{
    [Theory]
    [InlineData(2, "SteamRoller", "bumpyArea", "bumpyArea")]
    [InlineData(3, "Excavator", "SandHeap", "ExcavationSand")]
    [InlineData(4, "Crane", "cranePicker", "cranePicker")]
    [InlineData(5, "Dumper", "DumperBricks", "Bricks")]
    [InlineData(6, "MixerTruck", "Level6", "Target")]
    [InlineData(7, "TowerCrane", "TowerCraneControls", null)]
    [InlineData(8, "SteamRoller", "paintArea", "paintArea")]
    [InlineData(9, "TowerCrane", "TowerCraneControls", null)]
    public void EachLevelPutsItsMachineAtItsSpawnWithPropsAndArrow(int level, string machine, string prop, string target)
    {
        // Each row gives a level, the name of its machine, a prop that must be shown and the
        // object its arrow points to; a null target, as on the tower crane levels 7 and 9, skips
        // the arrow check.
        Play(level);
        Assert.Equal(machine, Maincar.name);
        Near(GameObject.Find("Level" + level).transform.Find("Spawn").position, Maincar.transform.position);
        Assert.True(Shown(prop));
        if (target == null) return;
        Transform arrow = Maincar.transform.Find("ArrowParent/Arrow");
        // The arrow's forward must match the unit direction from the arrow to the target within
        // 0.01.
        Near((GameObject.Find(target).transform.position - arrow.position).normalized, arrow.forward);
    }

    [Fact]
    public void LevelTenHandsOverToTheThirdPersonControls()
    {
        Play(10);
        Assert.Null(Maincar);
        Assert.True(Shown("TpsControls") && Shown("PauseButtonLastLevel"));
        Assert.False(Shown("MainCamera") || Shown("DrivingControls"));
    }

    [Fact]
    public void TheIntroPlaysOnTheFirstRunOnlyThenLevelOneStarts()
    {
        // The intro runs for 11.2 seconds before the cutter appears; restarting afterwards gives
        // the cutter straight away with no intro.
        Play(1);
        Assert.True(Shown("TextBG") && Shown("PrologueCutscene"));
        Assert.Null(Maincar);
        Run("wait 11.2");
        Assert.Equal("Cutter", Maincar.name);
        Assert.False(Shown("TextBG") || Shown("Shot1"));
        Assert.Contains("cutter", GameObject.Find("ObjectiveText").GetComponent<Text>().text);
        Run("GameController.PauseRestartbtnClicked");
        Assert.Equal("Cutter", Maincar.name);
        Assert.False(Shown("TextBG"));
    }

    [Fact]
    public void CuttingTheThreeStonesCompletesLevelOne()
    {
        Play(1, "wait 11.2", "move Maincar Mainparking");
        Assert.True(Shown("CutterButton"));
        Assert.True(GameObject.Find("CutterDialog").GetComponent<Animation>().isPlaying);
        // Going from BigStone1 straight to BigStone2 leaves the second stone standing; after a
        // trip back to Spawn it is cut.
        string shown = Run("move Maincar BigStone1", "move Maincar BigStone2", "wait 5");
        Assert.Contains("+SmallStones1", shown);
        Assert.True(Shown("BigStone2"));
        shown = Run("move Maincar Spawn", "move Maincar BigStone2", "wait 5", "move Maincar BigStone3", "wait 7");
        Assert.False(Shown("BigStone3"));
        Assert.True(Shown("CompleteDialog"));
        Assert.False(Shown("Cutter") || Shown("GameplaySound"));
        // Completing level 1 stores 2 under the lower-case key levelno, not the LevelNo key that
        // the restart fact uses.
        Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
        Assert.Contains("ad: interstitial 3\nad: banner 0\nanalytics: screen Gameplay Level 1 Complete Screen\n"
            + "analytics: event Level Progression / Level 1 Successful / 0", shown);
    }

    [Fact]
    public void ParkingAfterCuttingHandsControlToTheDumper()
    {
        Play(1, "wait 11.2", "move Maincar cutterparking");
        Assert.Equal("Cutter", Maincar.name);
        // Cutting one stone and parking at Mainparking switches to the Dumper and moves the active
        // marker from cutterparking's first child to dumperparking's.
        Run("move Maincar BigStone1", "wait 5", "move Maincar Mainparking");
        Assert.Equal("Dumper", Maincar.name);
        Assert.True(GameObject.Find("dumperparking").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(GameObject.Find("cutterparking").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void RepairingTheRoadBringsTheLoader()
    {
        // Four seconds of driving on level 2 still leave the SteamRoller; by six the Loader has
        // taken over.
        Play(2, "GameController.AccelerationStart", "wait 4");
        Assert.Equal("SteamRoller", Maincar.name);
        Run("wait 2");
        Assert.Equal("Loader", Maincar.name);
        Assert.False(Shown("repair") || Shown("SteamRoller"));
        Assert.True(Shown("woods") && Shown("WoodCheckpoint") && Shown("ObjectiveDialog"));
        Assert.Contains("loader", GameObject.Find("ObjectiveText").GetComponent<Text>().text);
    }

    [Fact]
    public void PaintingTheRoadCompletesLevelEight()
    {
        string shown = Play(8, "GameController.AccelerationStart", "wait 23");
        Assert.True(Shown("CompleteDialog"));
        Assert.Equal(9, PlayerPrefs.GetInt("levelno"));
        Assert.Contains("-paint x208", shown);
    }

    [Fact]
    public void TheFailZoneFailsTheMachineInPlayOnly()
    {
        // The Dumper is not the machine of level 6, so moving it into FailZone shows no fail
        // dialog.
        Play(6, "move Dumper FailZone", "wait 2");
        Assert.False(Shown("FailDialog"));
        string shown = Run("move Maincar FailZone", "wait 2");
        Assert.True(Shown("FailDialog"));
        Assert.False(Shown("GameplaySound"));
        Assert.Contains("ad: interstitial 4\nad: banner 0\nanalytics: screen Gameplay Level 6 Failed Screen\n"
            + "analytics: event Level Progression / Level 6 Failed / 0", shown);
    }
}
