/*
 * Plays level 1's red ball through its on-screen buttons, Space and the input axis, checking
 * velocities. It follows its deaths through the lost panel, whose checkpoint and video buttons
 * depend on the lives left. Host.EndVideo finishes a rewarded video as watched or skipped, and the
 * texts and lives are read some frames later.
 */
using AppodealAds.Unity.Api;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The ball's moves, its deaths and the rewarded video, and the rules they rest on.
/// </summary>
public class PlayerTests : GameTest
{
    /// <summary>
    /// Looked up each time, since the ball is destroyed on death and a new one exists after the
    /// checkpoint.
    /// </summary>
    static Rigidbody2D Body => Ball.GetComponent<Rigidbody2D>();

    [Fact]
    public void ButtonsAndKeysPushAndJumpTheBall()
    {
        Level1();
        Host.Press(Find("RightBtn"));
        Host.Run(1);
        Assert.Equal(0.6f, Body.velocity.x, 3);
        Host.Release(Find("RightBtn"));
        // The axis at -1 with no button held leaves the x velocity at 0.
        Host.Axis(-1);
        Host.Run(1);
        Assert.Equal(0f, Body.velocity.x, 3);
        Host.Axis(0);
        Host.Press(Find("LeftBtn"));
        Host.Run(1);
        Assert.Equal(-0.6f, Body.velocity.x, 3);
        Host.Release(Find("LeftBtn"));
        Host.Press(Find("JumpBtn"));
        Host.Run(1);
        Assert.Equal(14f, Body.velocity.y, 3);
        // Releasing JumpBtn clears the held jump, so back on the ground only Space jumps.
        Host.Release(Find("JumpBtn"));
        Ball.transform.position = new Vector3(0, 0);
        Host.Run(1);
        Host.Key(KeyCode.Space);
        Host.Run(1);
        Assert.Equal(28f, Body.velocity.y, 3);
    }

    [Fact]
    public void JumpNeedsTheGroundOrSpecialtagAndThePushIsWeakerInTheAirAndCapped()
    {
        Level1();
        Ball.transform.position = new Vector3(0, 5);
        Host.Run(1);
        Host.Press(Find("RightBtn"));
        Host.Key(KeyCode.Space);
        Host.Run(1);
        Assert.Equal(0f, Body.velocity.y);
        // In the air, Space does not jump and the right push is 0.36, which is 0.6 × 0.6.
        Assert.Equal(0.36f, Body.velocity.x, 3);
        Hit(Ball, Make("ledge", 0, 5, "specialtag"));
        Host.Key(KeyCode.Space);
        Host.Run(1);
        Assert.Equal(14f, Body.velocity.y, 3);
        Host.Key(KeyCode.Space);
        // Held Space gives no second jump in 30 frames, while the air pushes add up but stay
        // between 4 and 4.36.
        Host.Run(30);
        Assert.Equal(14f, Body.velocity.y, 3);
        Assert.InRange(Body.velocity.x, 4f, 4.36f);
    }

    [Fact]
    public void ReleasingAnArrowStopsBothDirectionsButNotTheJump()
    {
        Level1();
        Host.Press(Find("LeftBtn"));
        Host.Press(Find("RightBtn"));
        Host.Release(Find("RightBtn"));
        Host.Run(1);
        // Releasing either arrow clears both directions even while the other is held. The jump
        // button is unaffected.
        Assert.Equal(0f, Body.velocity.x);
        Host.Press(Find("JumpBtn"));
        Host.Release(Find("LeftBtn"));
        Host.Run(1);
        Assert.Equal(14f, Body.velocity.y, 3);
    }

    [Fact]
    public void HazardsAmmoAndTheFriendlyOnFireKillAndTheLastLifeLocksTheCheckpoint()
    {
        Scene(() =>
        {
            Scenes.Level(1);
            var friendly = Make("friendly", 20);
            var fall = friendly.AddComponent<ULFALLDOWN>();
            fall.deathParticale = Host.Prefab("deathParticale");
            fall.friendlyDiedText = Find("liveText").GetComponent<Text>();
            Make("fire", 20, 0, "Fire");
            Make("missile", 3, 0, "Ammo");
        });
        Play.playerLives = 3;
        Die();
        Assert.Null(Ball);
        // Three lives show "Life=2" after a death. A missile then brings the count to 1, and
        // burning the friendly to 0, which locks the checkpoint and offers the video.
        Assert.Equal("Life=2", Text("lifeLeft"));
        Assert.True(Btn("checkPointBtn").interactable);
        Assert.False(Btn("watchVdoBtn").interactable);
        Host.Click(Btn("checkPointBtn"));
        Host.Run(2);
        Hit(Ball, Find("missile"));
        Host.Run(40);
        Assert.Equal(1, Game.currentLives);
        Host.Click(Btn("checkPointBtn"));
        Host.Run(2);
        Hit(Find("friendly"), Find("fire"));
        Host.Run(65);
        Assert.Null(Find("friendly"));
        Assert.Equal(0, Game.currentLives);
        Assert.False(Btn("checkPointBtn").interactable);
        Assert.True(Find("Cplock").GetComponent<Image>().enabled);
        Assert.True(Btn("watchVdoBtn").interactable);
        Assert.Equal("watchAD", Find("LostPanel").GetComponent<Animator>().state);
        // With rewarded video auto-caching off, PlayerDied disables the video button.
        Appodeal.setAutoCache(Appodeal.REWARDED_VIDEO, false);
        Play.PlayerDied();
        Assert.False(Btn("watchVdoBtn").interactable);
    }

    [Fact]
    public void AVideoGivesTwoLivesAndAFailedOrSkippedOneSaysSo()
    {
        Level1();
        Play.playerLives = 1;
        Die();
        Host.Click(Btn("watchVdoBtn"));
        // The click asks Appodeal to show the video exactly once. Lives change only when the video
        // ends as watched, giving two.
        Assert.Equal(1, Logged("Appodeal show REWARDED_VIDEO"));
        Host.Run(60);
        Assert.Equal("Life=0", Text("lifeLeft"));
        Host.EndVideo(true);
        Host.Run(60);
        Assert.Equal("Life=2", Text("lifeLeft"));
        Assert.False(Find("Cplock").GetComponent<Image>().enabled);
        Host.Click(Btn("checkPointBtn"));
        Host.Run(2);
        Assert.Equal("x2", Text("liveText"));
        // A load failure and a skipped video each write their message. The skip leaves lives at 2
        // and disables the button.
        Play.failedToLaodVideo();
        Assert.Equal("Conn.Error", Play.loseTimeLiveText.text);
        Play.watchVdoBtn.interactable = true;
        Play.canShowRewardvdo();
        Host.EndVideo(false);
        Host.Run(60);
        Assert.Equal("Sorry.U skipped", Play.loseTimeLiveText.text);
        Assert.Equal(2, Game.currentLives);
        Assert.False(Play.watchVdoBtn.interactable);
    }
}
