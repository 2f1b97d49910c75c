/*
 * Checks the screens around play: the level picker with its locks and paging, a level's start-up
 * wait, and the pause, replay and level-complete panels. It also checks the unlock rules. Tests
 * set Preferences.Instance directly before loading, then assert visibility, timeScale and the
 * host's printed output. In that output, a "Refused" line records a click the host would not
 * deliver. Some tests call GameManager methods directly to reach cases that no visible button
 * allows.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using Xunit;

/// <summary>The level picker, a level's start and its panels, and the rules of unlocking and ending.</summary>
public class ScreenTests : Play
{
    [Fact]
    public void LevelPickerOpensUnlockedLevelsOnlyPagesAndLoadsThePickedLevel()
    {
        // Levels up to 3 are unlocked, so level 3 shows no lock and level 4 does.
        Preferences.Instance.LevelUnlock = 3;
        host.MainMenu();
        Assert.False(Shown("btnLevel3/Lock"));
        Assert.True(Shown("btnLevel4/Lock"));
        // btnLevel4 is locked and BtnPrevious is off on the first page, and the second BtnNext,
        // sent with no wait, is refused.
        Run("click btnLevel4;click BtnPrevious;click BtnNext;click BtnNext");
        Assert.Contains("Refused: btnLevel4 is disabled", Output);
        Assert.Contains("Refused: BtnPrevious is disabled", Output);
        Assert.Contains("Refused: BtnNext is disabled", Output);
        Run("wait 2;click BtnNext;wait 2;click BtnNext");
        Assert.Equal(-1010, Obj("levelPart").transform.position.x, 1);
        // Searching past the first refusal shows that a later BtnNext was refused too, here on the
        // last page.
        Assert.Contains("Refused: BtnNext is disabled", Output.Substring(Output.IndexOf("Refused: BtnNext") + 1));
        Run("click BtnPrevious;wait 2");
        // One page back moves levelPart by 1000, from -1010 to -10.
        Assert.Equal(-10, Obj("levelPart").transform.position.x, 1);
        Run("click btnLevel3;wait 3.5");
        Assert.Equal(3, Preferences.Instance.Level);
        Assert.Equal("Load mixer from filler into loader, drive back", Text("txtStory"));
    }

    [Fact]
    public void BackLeavesTheLevelPicker()
    {
        host.MainMenu();
        // After back, the picker's buttons are hidden, so btnLevel1 is refused.
        Run("click btn_back;click btnLevel1");
        Assert.True(Shown("mainMenu"));
        Assert.Contains("Refused: btnLevel1 is hidden", Output);
    }

    [Fact]
    public void LevelOneWaitsFrozenBehindThePleaseWaitPanelUntilItsMissionStarts()
    {
        Level(1, "wait 1");
        Vector3 start = Obj("Character").transform.position;
        Assert.True(Shown("pnPleaseWait"));
        Assert.False(Shown("pnMission"));
        Assert.Equal(0, Time.timeScale);
        // At 2.9 s the mission panel is still hidden and the character has not moved, and by 3.1 s
        // the panel appears, which is why other tests start with wait 3.5.
        Run("click StartMission;wait 1.9");
        Assert.Contains("Refused: StartMission is hidden", Output);
        Assert.Equal(start, Obj("Character").transform.position);
        Run("wait 0.2");
        Assert.False(Shown("pnPleaseWait"));
        Assert.True(Shown("pnMission"));
        Assert.Equal("Welcome! Get into your car", Text("txtStory"));
        // Starting the mission shows the driving panels at once, but leftRight appears only a
        // second later.
        Run("click StartMission;wait 1");
        Assert.False(Shown("pnMission"));
        Assert.True(Shown("freakPanels"));
        Assert.NotEqual(start, Obj("Character").transform.position);
        Assert.False(Shown("leftRight"));
        Run("wait 1");
        Assert.True(Shown("leftRight"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Level(2, "wait 3.5;click StartMission;click btn_pause");
        Assert.True(Shown("pnPause"));
        Assert.False(Shown("pnGamePlay"));
        Assert.False(Shown("freakPanels"));
        Assert.Equal(0, Time.timeScale);
        Run("click btn_resume");
        Assert.False(Shown("pnPause"));
        Assert.True(Shown("pnGamePlay"));
        Assert.True(Shown("freakPanels"));
        Assert.Equal(1, Time.timeScale);
        Run("click btn_pause;click btn_MainMenu;wait 1");
        Assert.True(Shown("levelSelection"));
    }

    [Fact]
    public void ReplayRestartsTheLevel()
    {
        // Progress made before the replay is dropped, and the level's opening story returns.
        Level(3, "wait 3.5;touch Loader Destination;click btn_pause;click btn_Replay;wait 3.5");
        Assert.False(Shown("pnPause"));
        Assert.Equal("Load mixer from filler into loader, drive back", Text("txtStory"));
    }

    [Fact]
    public void NextLevelMainMenuAndMoreFunFromTheLevelCompletePanel()
    {
        Level(5, "wait 3.5;touch MotorCar Parking;wait 3.5;click btn_moreFun;click btn_Next;wait 3.5");
        Assert.Contains("Open URL: ", Output);
        Assert.Equal(6, Preferences.Instance.Level);
        Assert.Equal("Place pillars at marked area", Text("txtStory"));
        Run("touch MotorCar Parking;wait 3.5;click btn_MainMenu;wait 1");
        Assert.True(Shown("levelSelection"));
    }

    [Fact]
    public void FinishingTheHighestUnlockedLevelOpensTheNextInThePicker()
    {
        host.MainMenu();
        // PlayerPrefs were cleared, so only level 1 is open, and finishing it unlocks level 2 and
        // no further.
        Run("click btnLevel1;wait 3.5;click StartMission;touch MotorCar Parking;wait 3.5;click btn_MainMenu;wait 1");
        Assert.False(Shown("btnLevel2/Lock"));
        Assert.True(Shown("btnLevel3/Lock"));
    }

    [Theory]
    [InlineData(3, 5, 5)]
    [InlineData(12, 12, 12)]
    public void UnlockingHappensOnlyFromTheHighestUnlockedLevelAndNeverPastTheLast(int level, int unlocked, int after)
    {
        // With 5 unlocked, finishing level 3 changes nothing, and with all 12 unlocked, finishing
        // the last level leaves the count at 12.
        Preferences.Instance.LevelUnlock = unlocked;
        Level(level, "wait 3.5;touch MotorCar Parking;wait 3.5");
        Assert.Equal(after, Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void NextIsHiddenOnTheLastLevelAndReloadsIt()
    {
        Level(12, "wait 3.5;touch MotorCar Parking;wait 3.5");
        Assert.False(Shown("btn_Next"));
        // The hidden button is bypassed by calling its handler directly, which reloads level 12.
        Find<GameManager>().btn_Next();
        Run("wait 3.5");
        Assert.Equal(12, Preferences.Instance.Level);
        Assert.False(Shown("pnLevelComplete"));
        Assert.Equal("Cut the unnecessary grass and grow tress", Text("txtStory"));
    }

    [Fact]
    public void LevelCompleteAndGameOverExcludeEachOtherAndIgnoreRepeats()
    {
        Level(5);
        // Whichever of GameOver and LevelComplete comes first wins, and Times counts printed lines
        // to show that repeats print the game-over line only once.
        Find<GameManager>().GameOver();
        Find<GameManager>().LevelComplete();
        Find<GameManager>().GameOver();
        Run("wait 3.5");
        Assert.True(Shown("pnGameOver"));
        Assert.False(Shown("pnLevelComplete"));
        Assert.Equal(1, Times("Game Over Fun"));

        Level(5);
        // The same holds in reverse: the level-complete sound plays once.
        Find<GameManager>().LevelComplete();
        Find<GameManager>().LevelComplete();
        Find<GameManager>().GameOver();
        Run("wait 3.5");
        Assert.True(Shown("pnLevelComplete"));
        Assert.False(Shown("pnGameOver"));
        Assert.Equal(1, Times("Sound: levelCompletSound"));
    }

    [Theory]
    [InlineData(1, 0, -45, true, true, false)]
    [InlineData(3, -52, -45, true, true, false)]
    [InlineData(4, 0, -45, false, true, false)]
    [InlineData(7, -90, -45, true, false, false)]
    [InlineData(10, -90, -15, true, true, false)]
    [InlineData(12, -90, -10, true, true, true)]
    public void EachLevelSetsItsCameraAndScenery(int level, float lookAngle, float tiltMin, bool ground, bool boats, bool newArea)
    {
        // The columns are level, look angle and minimum tilt, then whether the ground, the boats
        // with the environment cars, and the new area in place of the under-construction one are
        // shown.
        Level(level, "wait 0.1");
        Assert.Equal(lookAngle, Find<FreeLookCam>().m_LookAngle);
        Assert.Equal(tiltMin, Find<FreeLookCam>().m_TiltMin);
        Assert.Equal(ground, Shown("ground"));
        Assert.Equal(boats, Shown("boats") && Shown("environmentCars"));
        Assert.Equal(newArea, Shown("newConstructedArea") && !Shown("underContrucionArea"));
        // Only level 3 hides the left-right button.
        Assert.Equal(level != 3, Shown("btnLeftRigh"));
    }
}
