/*
 * The tests build the game's scenes through GameTest's helpers, drive them with Host clicks,
 * touches and frame runs, then check the active scene, the static Game and Play state, PlayerPrefs
 * keys and counts of logged lines. A scene that a click asks for is loaded only at the end of a
 * frame, so such a click is followed by Host.Run before the scene is checked. Host.Reset drops
 * PlayerPrefs' values in memory but not its file, so Reset followed by Start acts as quitting and
 * relaunching, and only what was saved survives.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menus, the saved progress, a level from start to finish, its pickups and the music, through
/// the example's scenes, and the rules they rest on.
/// </summary>
public class GameFlowTests : GameTest
{
    [Fact]
    public void MainMenuOpensTheLevelsRatesAndResets()
    {
        Start();
        Host.Click(Btn("Play"));
        Assert.Equal("Mlevel", Find("LevelPanel").GetComponent<Animator>().state);
        Host.Click(Btn("rate"));
        Assert.Equal(1, Logged("OpenURL " + Find("mainMenuController").GetComponent<mainMenuController>().ANDROID_RATE_URL));
        // Unlocking and saving level 4 gives the reset something to clear.
        Game.forestlevels[3] = true;
        Game.Save();
        Host.Click(Btn("reset"));
        // Whatever the reset does, the scene change lands only at a frame's end, so frames run
        // before the scene and the cleared level are checked.
        Host.Run(2);
        Assert.Equal("MainMenu", Scene());
        Assert.False(Game.forestlevels[3]);
        // Objects marked keep survive scene loads, so rebuilding MainMenu must not leave a second
        // GameController beside the kept one.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GameController>());
        // Both world buttons are expected to open the same LevelForest scene.
        foreach (var button in new[] { "Forest", "Fortress" })
        {
            Load("MainMenu", 1);
            Host.Click(Btn(button));
            Host.Run(1);
            Assert.Equal("LevelForest", Scene());
        }
    }

    [Fact]
    public void LevelSelectionStartsOnlyUnlockedLevelsAsFreshRuns()
    {
        Start();
        Load("LevelForest", 1);
        // On a fresh start only the first level is unlocked, so the Level2 click leaves the scene
        // unchanged even after frames run.
        Host.Click(Btn("Level2"));
        Host.Run(2);
        Assert.Equal("LevelForest", Scene());
        Host.Click(Btn("Level1"));
        Host.Run(2);
        Assert.Equal("Level1", Scene());
        Assert.Equal(1, Game.currentLevel);
        Assert.Equal(4, Play.playerLives);
    }

    [Fact]
    public void ProgressIsKeptAcrossARestartUntilDeleted()
    {
        Start();
        Assert.True(Game.isMusicOn && Game.forestlevels[0]);
        Assert.False(Game.forestlevels[1]);
        Game.isMusicOn = false;
        Game.forestlevels[5] = Game.isGold[2] = Game.isSilver[3] = Game.isBronce[4] = true;
        Game.Save();
        // The saved values come back from the PlayerPrefs file, as after a relaunch.
        Host.Reset();
        Start();
        Assert.False(Game.isMusicOn);
        Assert.True(Game.forestlevels[5] && Game.isGold[2] && Game.isSilver[3] && Game.isBronce[4]);
        // After Delete and a relaunch the defaults return: music on and only level 1 unlocked.
        Game.Delete();
        Host.Reset();
        Start();
        Assert.True(Game.isMusicOn && Game.forestlevels[0]);
        Assert.False(Game.forestlevels[5] || Game.isGold[2] || Game.isSilver[3] || Game.isBronce[4]);
    }

    [Fact]
    public void LevelStartsFreshOrWithTheCarriedRunAndShowsTheHud()
    {
        Level1();
        Assert.True(soundManger.instance != null);
        Assert.Equal("Stars 0/10", Text("starText"));
        Assert.Equal("x4", Text("liveText"));
        var starText = Find("starText").GetComponent<Text>();
        // The HUD recolours during a frame, so each change is checked after Host.Run(1): 7 of 10
        // stars give gray, all 10 give yellow.
        Play.playerStar = 7;
        Host.Run(1);
        Assert.Equal(Color.gray, starText.color);
        Play.playerStar = 10;
        Host.Run(1);
        Assert.Equal(Color.yellow, starText.color);
        // Lives and stars carried in Game are shown when the level is loaded again, instead of the
        // fresh 4 lives and 0 stars.
        Game.currentLives = 2;
        Game.currentStar = 3;
        Load("Level1");
        Assert.Equal("Stars 3/10", Text("starText"));
        Assert.Equal("x2", Text("liveText"));
    }

    [Fact]
    public void RetriesKeepOrResetTheRunAndTheMenuButtonLeaves()
    {
        Level1();
        Touch(Ball, Find("star"));
        Touch(Ball, Find("checkpoint"));
        Die();
        Host.Click(Btn("checkPointBtn"));
        Host.Run(2);
        // The checkpoint retry puts the ball at the checkpoint, (10, 0), costs one life (4 to 3)
        // and keeps the star taken before it, which stays gone.
        Assert.Equal(new Vector3(10, 0), Ball.transform.position);
        Assert.Equal((3, 1), (Play.playerLives, Play.playerStar));
        Assert.Null(Find("star"));
        Die();
        Host.Click(Btn("retry"));
        Host.Run(2);
        // A full retry goes back to the start at (0, 0) with 4 lives, 0 stars and the star back in
        // place.
        Assert.Equal(new Vector3(0, 0), Ball.transform.position);
        Assert.Equal((4, 0), (Play.playerLives, Play.playerStar));
        Assert.NotNull(Find("star"));
        Host.Click(Btn("pauseBtn"));
        Host.Click(Btn("pauseMenu"));
        Host.Run(1);
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void AdsComeOnTheirCountersCycles()
    {
        Level1();
        // Counts are cumulative: NextLevel shows a rewarded video on the 3rd and 5th presses,
        // ReloadLevel an interstitial on the 2nd and 4th, reloadLastCheckPoint one on the 2nd and
        // 6th.
        Assert.Equal(new[] { 0, 0, 1, 1, 2 }, Shows(Play.NextLevel, 5, Appodeal.REWARDED_VIDEO));
        Assert.Equal(new[] { 0, 1, 1, 2 }, Shows(Play.ReloadLevel, 4, Appodeal.INTERSTITIAL));
        Assert.Equal(new[] { 0, 1, 1, 1, 1, 2 }, Shows(Play.reloadLastCheckPoint, 6, Appodeal.INTERSTITIAL));
        Assert.Equal(3, Logged("Appodeal show REWARDED_VIDEO"));
        // The pause menu's checkpoint reload shows an interstitial on its first press.
        Assert.Equal(new[] { 1 }, Shows(Play.pauseReloadLastCheckPoint, 1, Appodeal.INTERSTITIAL));
        // With the rewarded video not cached, the test expects NextLevel to show interstitials
        // instead, on its 2nd press.
        Appodeal.setAutoCache(Appodeal.REWARDED_VIDEO, false);
        Assert.Equal(new[] { 0, 1 }, Shows(Play.NextLevel, 2, Appodeal.INTERSTITIAL));
    }

    /// <summary>
    /// Returns, after each of times presses, how many show lines were logged since before the
    /// first, e.g. shows on presses 3 and 5 of five give {0, 0, 1, 1, 2}.
    /// </summary>
    int[] Shows(Action press, int times, int ad)
    {
        string line = ad == Appodeal.INTERSTITIAL ? "Appodeal show INTERSTITIAL" : "Appodeal show REWARDED_VIDEO";
        int before = Logged(line);
        return Enumerable.Range(0, times).Select(_ =>
        {
            press();
            return Logged(line) - before;
        }).ToArray();
    }

    [Fact]
    public void PauseStopsTimeAfterASecondAndResumeRestartsIt()
    {
        Level1();
        Host.Click(Btn("pauseBtn"));
        Assert.Equal("Level1", Text("levelName"));
        // 49 frames of 0.02 s are 0.98 s, so time still runs; the 50th frame reaches one second
        // and timeScale drops to 0.
        Host.Run(49);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1);
        Assert.Equal(0f, Time.timeScale);
        Host.Click(Btn("resume"));
        Assert.Equal(1f, Time.timeScale);
        // 1.2 s after resuming the pause panel is gone and the pause button is usable again.
        Host.Run(60);
        Assert.Null(Find("PausePanel"));
        Assert.True(Btn("pauseBtn").interactable);
        Host.Click(Btn("pauseBtn"));
        // Pausing and resuming at once must cancel the pending stop, so 2.4 s later time still
        // runs.
        Host.Click(Btn("resume"));
        Host.Run(120);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FinishingALevelAwardsTheMedalUnlocksTheNextAndGoesOn()
    {
        Level1();
        Play.playerStar = 10;
        Touch(Ball, Find("finish"));
        // The second touch of the finish must not finish the level again, which is why the win
        // sound is expected exactly once.
        Touch(Ball, Find("finish"));
        Assert.False(Play.winNextlvlbtn.interactable);
        // 150 frames are 3 s, enough for the win panel to reach its Gold state with 10 stars.
        Host.Run(150);
        Assert.True(Find("gold").activeSelf);
        Assert.Equal("Gold", Find("WinPanel").GetComponent<Animator>().state);
        Assert.Single(Find("gamePlayController").GetComponent<AudioSource>().oneShots, soundManger.instance.LevelWin);
        Host.Click(Btn("winNextlvlbtn"));
        Host.Run(2);
        Assert.Equal("Level2", Scene());
        Assert.Equal((4, 0), (Play.playerLives, Play.playerStar));
        // The medal and the unlocked level 2 are expected to be saved, so they survive the
        // relaunch.
        Host.Reset();
        Start();
        Assert.True(Game.isGold[0] && Game.forestlevels[1]);
    }

    [Fact]
    public void MedalsFollowTheStarsAndTheLastLevelUnlocksNothing()
    {
        Level1();
        // Thresholds traced: 10 stars give gold, 9 and 7 give silver, 6 and 0 give bronze; level n
        // is stored at index n - 1, so level 30 lands at 29.
        foreach (var (level, stars) in new[] { (1, 10), (2, 9), (3, 7), (4, 6), (30, 0) })
        {
            Game.currentLevel = level;
            Play.playerStar = stars;
            Play.levelFinish();
        }
        Assert.Equal(new[] { true, false, false, false }, Game.isGold.Take(4));
        Assert.Equal(new[] { false, true, true, false }, Game.isSilver.Take(4));
        Assert.Equal(new[] { false, false, false, true }, Game.isBronce.Take(4));
        Assert.True(Game.isBronce[29]);
        // Level 1 starts unlocked and finishing levels 1 to 4 unlocks 2 to 5, giving 5; finishing
        // level 30 adds none.
        Assert.Equal(5, Game.forestlevels.Count(unlocked => unlocked));
    }

    [Fact]
    public void PickupsCountAndStayTakenTheKeyOpensTheDoorAndTheCheckpointStoresItself()
    {
        GameObject taken = null, life = null, key = null, door = null;
        Scene(() =>
        {
            Scenes.Level(1);
            // Set before the scene wakes, so the star keyed Star2 counts as already taken and
            // starts inactive.
            PlayerPrefs.SetInt("Star2", 1);
            taken = Make("taken star", 3, 0, "Star");
            taken.AddComponent<pickupScript>().key = "Star2";
            life = Make("life", 4);
            var pickup = life.AddComponent<pickupScript>();
            pickup.key = "Life1";
            pickup.isLife = true;
            door = Make("door");
            door.AddComponent<DoorOpenIfKey>();
            key = Make("key", 6, 0, "Key");
        });
        Assert.False(taken.activeSelf);
        foreach (var thing in new[] { Find("star"), life, key, Find("checkpoint") })
        {
            Touch(Ball, thing);
        }
        // Each pickup stores its key in PlayerPrefs as 1, the key opens the door and the
        // checkpoint saves Cp and its own position, (10, 0).
        Assert.Equal((1, 1), (Play.playerStar, Play.playerLives));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Star1"), PlayerPrefs.GetInt("Life1")));
        Assert.Null(Find("star") ?? Find("life") ?? Find("key"));
        Assert.True(door.GetComponent<Animator>().GetBool("doorOpen"));
        Assert.True(Ball.GetComponent<playerScript>().keyCollect);
        Assert.Equal(1, PlayerPrefs.GetInt("Cp"));
        Assert.Equal(new Vector3(10, 0), Game.checkpoinPos);
    }

    [Fact]
    public void MusicResumesWhereItStoppedAndItsButtonsStopAndResumeIt()
    {
        Level1();
        // 50 frames are one second of music, so the stopped time is past 1 s.
        Host.Run(50);
        Die();
        float stopped = Game.musicTime;
        Assert.True(stopped > 1f);
        Host.Click(Btn("checkPointBtn"));
        Host.Run(2);
        var music = Find("BgAudioSourse").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        // The two frames after the retry add 0.04 s, well inside the 0.1 s allowed from where the
        // music stopped.
        Assert.InRange(music.time, stopped, stopped + 0.1f);
        Host.Click(Btn("music"));
        Assert.False(music.isPlaying || Game.isMusicOn);
        Assert.Equal("musicOff", Find("musicBtn").GetComponent<Image>().sprite.name);
        Host.Click(Btn("music"));
        Assert.True(music.isPlaying && Game.isMusicOn);
        Load("MainMenu");
        // The music setting turned off here must be saved, since after the relaunch the menu's
        // music is expected to stay silent.
        Host.Click(Btn("music"));
        Host.Reset();
        Start();
        Host.Run(1);
        Assert.False(Find("BgAudioSourse").GetComponent<AudioSource>().isPlaying);
    }
}
