/*
 * Exercises level scripts in small scenes built for each test. Each test fills locals declared
 * before Scene inside its build action, which wires a script's public fields to objects from Make.
 * It then drives the scene with Host.Run frames and with Touch, Hit or explicit Enter, Stay and
 * Exit contacts, and asserts on positions, velocities, animator states, tags and flags. Frame
 * counts in the assertions pin down the delays the scripts keep, such as a change that lands on
 * frame 50 and not frame 49.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Each level object with its partners, driven by the host's frames and contacts, and the rules
/// they rest on.
/// </summary>
public class LevelObjectTests : GameTest
{
    /// <summary>
    /// Gives a Player-tagged object with a collider, a body and an animator. Tests that switch
    /// something back off hit it again with Player(10), from beyond a switch placed at x = 5.
    /// </summary>
    static GameObject Player(float x = 0) => Make("player", x, 0, "Player");

    [Fact]
    public void TheCameraLeadsTheBallTheStatueCameraPlaysAndTheBackgroundScrolls()
    {
        GameObject background = null;
        Animator statueCamera = null;
        // Scenes.Level(1) adds level 1's objects, among them the red ball that the statue is
        // pointed at and the camera that follows it.
        Scene(() =>
        {
            Scenes.Level(1);
            background = new GameObject("background");
            // Builds three child layers 20 apart at x = -20, 0 and 20, matching backgroundSize =
            // 20.
            for (int i = -1; i <= 1; i++)
            {
                var layer = new GameObject("layer");
                layer.transform.parent = background.transform;
                layer.transform.position = new Vector3(20 * i, 0);
            }
            var scroll = background.AddComponent<bg1Paralax>();
            scroll.backgroundSize = 20;
            scroll.paralaxSpeed = 2;
            var statue = new GameObject("statue").AddComponent<playerCameraStaratue>();
            statue.cam = new GameObject("statue camera").AddComponent<Camera>();
            statueCamera = statue.cam.gameObject.AddComponent<Animator>();
            statue.playerr = Find("red ball");
        });
        var camera = Find("Main Camera").transform;
        Ball.transform.position = new Vector3(10, 2);
        Host.Run(2);
        // With the ball at x = 10, the camera sits 3 ahead at 13. The background's 6.5 is that 13
        // divided by paralaxSpeed 2.
        Assert.Equal(13f, camera.position.x, 3);
        Assert.Equal(6.5f, background.transform.position.x, 3);
        Assert.Equal("startueCamera", statueCamera.state);
        Ball.transform.position = new Vector3(30, 0);
        Host.Run(2);
        // The first layer, built at -20, is expected at 56.5, ahead of a ball at 30, so the
        // scroller has moved it from behind to the front.
        Assert.Equal(56.5f, background.transform.GetChild(0).position.x, 3);
        Ball.transform.position = new Vector3(250, 0);
        Host.Run(1);
        // The camera is kept within 0 to 200: a ball at 250 leaves it at 200, and a ball at -10
        // leaves it at 0. The statue camera's goIdle turns on at the far end.
        Assert.Equal(200f, camera.position.x);
        Assert.True(statueCamera.GetBool("goIdle"));
        Ball.transform.position = new Vector3(-10, 0);
        Host.Run(1);
        Assert.Equal(0f, camera.position.x);
    }

    [Fact]
    public void PlatformsLoopTheirWaypointsAndTheSwitchRunsTheLift()
    {
        GameObject platform = null, bird = null, lever = null;
        liftUpDown lift = null;
        Scene(() =>
        {
            // Waypoint 0 is at x = 1 and waypoint 1 at x = 0, so each mover starting at 0 first
            // heads right, and all three share the same two points.
            var points = new[] { Make("p1", 1).transform, Make("p0").transform };
            platform = Make("platform");
            var direct = platform.AddComponent<movePlatformDirect>();
            direct.platForm = platform;
            direct.movespeed = 10;
            direct.wayPoints = points;
            bird = Make("bird");
            var moving = bird.AddComponent<MovingPlatform>();
            moving.platForm = bird;
            moving.movespeed = 10;
            moving.wayPoints = points;
            lift = Make("lift").AddComponent<liftUpDown>();
            lift.platForm = lift.gameObject;
            lift.wayPoints = points;
            lever = Make("switch", 5);
            lever.AddComponent<liftSwitch>().Lift = lift.gameObject;
        }, 1);
        // At movespeed 10 the platform covers the 1 unit to waypoint 0 in 5 frames, and returns to
        // waypoint 1 in 5 more, looping.
        Host.Run(5);
        Assert.Equal(new Vector3(1, 0), platform.transform.position);
        // The bird's x scale is 1 while heading right and -1 on the way back, so it faces its
        // direction of travel.
        Assert.Equal(1f, bird.transform.localScale.x);
        Host.Run(5);
        Assert.Equal(new Vector3(0, 0), platform.transform.position);
        Assert.Equal(-1f, bird.transform.localScale.x);
        // A player hit stops the bird. After 100 frames it is still at 0 and BirdDead is 2. After
        // 151 frames BirdDead is 3 and the bird is moving right again.
        Hit(bird, Player());
        Host.Run(100);
        Assert.Equal(new Vector3(0, 0), bird.transform.position);
        Assert.Equal(2, bird.GetComponent<Animator>().GetInteger("BirdDead"));
        Host.Run(51);
        Assert.Equal(3, bird.GetComponent<Animator>().GetInteger("BirdDead"));
        Assert.True(bird.transform.position.x > 0);
        // The lever's switchOn shows at once, but the lift only starts after 50 frames, and
        // exactly one one-shot clip is played.
        Hit(lever, Player());
        Assert.True(lever.GetComponent<Animator>().GetBool("switchOn"));
        Host.Run(50);
        Assert.True(lift.liftOn);
        Assert.Single(lever.GetComponent<AudioSource>().oneShots);
        // A second hit from x = 10 turns the lever and the lift off again within 55 frames.
        Hit(lever, Player(10));
        Host.Run(55);
        Assert.False(lift.liftOn || lever.GetComponent<Animator>().GetBool("switchOn"));
    }

    [Fact]
    public void TheLiftStopsAtEachPointUntilTheBallLandsAgain()
    {
        liftUpDown lift = null;
        Scene(() =>
        {
            lift = Make("lift").AddComponent<liftUpDown>();
            lift.platForm = lift.gameObject;
            lift.movespeed = 10;
            lift.wayPoints = new[] { Make("floor1", 0, 2).transform, Make("floor2", 0, 4).transform };
        });
        // A landing does not start the lift at once: after 49 frames liftOn is still false. 30
        // frames later the lift has reached floor1 at y = 2 and stopped again.
        Hit(lift.gameObject, Player());
        Host.Run(49);
        Assert.False(lift.liftOn);
        Host.Run(30);
        Assert.Equal(new Vector3(0, 2), lift.transform.position);
        Assert.False(lift.liftOn);
        // Each further landing, given 80 frames (the start delay plus the travel), carries the
        // lift to the other point, so it alternates 4, 2, 4 and so on.
        foreach (var y in new[] { 4, 2 })
        {
            Hit(lift.gameObject, Player());
            Host.Run(80);
            Assert.Equal(new Vector3(0, y), lift.transform.position);
        }
    }

    [Fact]
    public void SwitchesOpenAndCloseTheirDoors()
    {
        GameObject door = null, lockLever = null, redLever = null, pressPlate = null, stone = null;
        Scene(() =>
        {
            door = Make("door");
            lockLever = Make("lock", 5);
            lockLever.AddComponent<lockSwitch>().Door = door;
            pressPlate = Make("red lv9");
            pressPlate.AddComponent<redSwitchLv9>().Dooor = door;
            stone = Make("stone");
            stone.AddComponent<HingeJoint2D>();
            redLever = Make("red");
            redLever.AddComponent<RedSwitchScript>().WhichGameobjectAffect = stone;
        });
        var doorAnim = door.GetComponent<Animator>();
        // The lock lever sets SwitchOn on the door and switchOn on itself in the same contact,
        // with no frames run.
        Hit(lockLever, Player());
        Assert.True(doorAnim.GetBool("SwitchOn") && lockLever.GetComponent<Animator>().GetBool("switchOn"));
        Hit(lockLever, Player(10));
        Assert.False(doorAnim.GetBool("SwitchOn"));
        // Any untagged box keeps the door open only while its Stay contact lasts. The Exit contact
        // closes the door again.
        var box = Make("box");
        Host.Trigger(pressPlate, box, Contact.Stay);
        Assert.True(doorAnim.GetBool("doorOpen") && pressPlate.GetComponent<Animator>().GetBool("RedPressed"));
        Host.Trigger(pressPlate, box, Contact.Exit);
        Assert.False(doorAnim.GetBool("doorOpen"));
        var player = Player();
        // Standing on the red lever connects the stone's hinge to the stone's own Rigidbody2D.
        Host.Collide(redLever, player, Contact.Stay);
        Assert.Same(stone.GetComponent<Rigidbody2D>(), stone.GetComponent<HingeJoint2D>().connectedBody);
        Host.Collide(redLever, player, Contact.Exit);
        // After the player leaves, the lever stays pressed for 49 frames and is released on the
        // 50th.
        Host.Run(49);
        Assert.True(redLever.GetComponent<Animator>().GetBool("RedPressed"));
        Host.Run(1);
        Assert.False(redLever.GetComponent<Animator>().GetBool("RedPressed"));
    }

    [Fact]
    public void MagicDoorsMoveTheBallWithTheKeyAndCanDoorLocksTheArrival()
    {
        GameObject circle = null, exit = null;
        Scene(() =>
        {
            Scenes.Level(1);
            new GameObject("magicDoorBool").AddComponent<magicDoorBool>();
            circle = Make("magicalDOorCircle", 20);
            circle.AddComponent<magicalDoorTransformation>();
            exit = Make("magicalDOorC", 40);
            exit.AddComponent<MAgicalDoorOpposite>();
        });
        // Without the key, touching the circle leaves the ball where it is, even after 20 frames.
        Touch(Ball, circle);
        Host.Run(20);
        Assert.Equal(0f, Ball.transform.position.x);
        playerScript.instance.keyCollect = true;
        // With keyCollect set, the circle sends the ball to the exit at x = 40 and clears CanDoor,
        // so touching the exit right away does nothing.
        Touch(Ball, circle);
        Host.Run(10);
        Assert.Equal(40f, Ball.transform.position.x, 3);
        Assert.False(magicDoorBool.instance.CanDoor);
        Touch(Ball, exit);
        Host.Run(20);
        Assert.Equal(40f, Ball.transform.position.x, 3);
        // Only leaving the circle's trigger sets CanDoor again. After that, the exit sends the
        // ball back to the circle at x = 20.
        Host.Trigger(Ball, circle, Contact.Exit);
        Host.Run(10);
        Assert.True(magicDoorBool.instance.CanDoor);
        Touch(Ball, exit);
        Host.Run(10);
        Assert.Equal(20f, Ball.transform.position.x, 3);
    }

    [Fact]
    public void CannonsAndArrowTrapsFireCopiesThatPushOff()
    {
        Scene(() =>
        {
            // Host.Prefab makes a template; copies are found by the "(Clone)" suffix that
            // Instantiate gives them.
            var shot = Host.Prefab("cannonBall");
            shot.AddComponent<Rigidbody2D>();
            shot.AddComponent<cannonForce>().forcX = 100;
            var gun = Make("cannon", 5);
            var fire = gun.AddComponent<cannon>();
            fire.cannonBall = shot;
            fire.seconds = 1;
            var arrow = Host.Prefab("arrow");
            arrow.AddComponent<BoxCollider2D>();
            arrow.AddComponent<Rigidbody2D>();
            arrow.AddComponent<Animator>();
            arrow.AddComponent<ArrowUp>();
            var trap = Make("trap", 9);
            trap.AddComponent<AudioSource>();
            var shoot = trap.AddComponent<ShootArrows>();
            shoot.arrowToShoot = arrow;
            shoot.waitSeconds = 1;
        });
        // After 50 frames both launchers are in their shooting animation state, but the copies
        // appear later: the cannon ball by frame 72 and the arrow by frame 77.
        Host.Run(50);
        Assert.Equal("cannonShoot", Find("cannon").GetComponent<Animator>().state);
        Assert.Equal("mShoot", Find("trap").GetComponent<Animator>().state);
        Host.Run(22);
        // forcX = 100 leaves the copy moving right at 2.
        Assert.Equal(2f, Find("cannonBall(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);
        Host.Run(5);
        var flying = Find("arrow(Clone)");
        // The arrow copy is pushed straight up at 50, and the trap's AudioSource is playing.
        Assert.Equal(50f, flying.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.True(Find("trap").GetComponent<AudioSource>().isPlaying);
        // Hitting the roof puts the arrow into ammoFadeout after 25 frames, and it is destroyed
        // within 36 more. Unity's overloaded == makes a destroyed object equal null.
        Hit(flying, Make("roof"));
        Host.Run(25);
        Assert.Equal("ammoFadeout", flying.GetComponent<Animator>().state);
        Host.Run(36);
        Assert.True(flying == null);
    }

    /// <summary>
    /// Builds a shell whose child ring starts as a trigger CircleCollider2D, and adds T last, after
    /// the ring exists. The missile test checks that an impact turns the ring solid.
    /// </summary>
    static GameObject Shell<T>(string name) where T : Component, new()
    {
        var shell = Make(name);
        var ring = new GameObject("ring");
        ring.transform.parent = shell.transform;
        ring.AddComponent<CircleCollider2D>().isTrigger = true;
        shell.AddComponent<T>();
        return shell;
    }

    [Fact]
    public void MissilesTurnIntoAmmoOnImpactAndTheDestroyerRemovesAmmo()
    {
        GameObject missile = null, rocket = null;
        Scene(() =>
        {
            missile = Shell<MIssileScript>("missile");
            missile.GetComponent<MIssileScript>().ForceX = 50;
            rocket = Shell<missilelvTemp>("rocket");
            rocket.GetComponent<missilelvTemp>().ForceX = 1000;
        });
        var missileBody = missile.GetComponent<Rigidbody2D>();
        var rocketBody = rocket.GetComponent<Rigidbody2D>();
        // Right after loading, ForceX 50 has set the missile moving at 1. The rocket with ForceX
        // 1000 instead gains 0.4 of x velocity each frame.
        Assert.Equal(1f, missileBody.velocity.x, 3);
        float before = rocketBody.velocity.x;
        Host.Run(1);
        Assert.Equal(before + 0.4f, rocketBody.velocity.x, 3);
        // A hit from the player leaves the missile untagged. Only the wall hit turns both shells
        // into Ammo.
        Hit(missile, Player());
        Assert.Equal("Untagged", missile.tag);
        var wall = Make("wall");
        Hit(missile, wall);
        Hit(rocket, wall);
        Assert.Equal(("Ammo", "Ammo"), (missile.tag, rocket.tag));
        // On impact the missile becomes kinematic with a solid ring and fades, while the rocket
        // falls with gravityScale 3.
        Assert.True(missileBody.isKinematic);
        Assert.Equal(3f, rocketBody.gravityScale);
        Assert.False(missile.GetComponentInChildren<CircleCollider2D>().isTrigger);
        Assert.Equal("MissileFade", missile.GetComponent<Animator>().state);
        // The destroyer deactivates Ammo it touches at once. The rocket, never touched, is gone
        // within 35 frames of its own impact.
        Touch(Make("destroyer").AddComponent<lv23Cannondestoryier>().gameObject, missile);
        Assert.False(missile.activeSelf);
        Host.Run(35);
        Assert.True(rocket == null);
    }

    [Fact]
    public void TntFiresItsShellUnlessThePlayerStaysAndTheShellBreaksOnContact()
    {
        GameObject trap = null, exit = null;
        Scene(() =>
        {
            var shell = Host.Prefab("tnt shell");
            shell.AddComponent<BoxCollider2D>();
            shell.AddComponent<Rigidbody2D>();
            shell.AddComponent<tntAmmoScript>().ForceX = 100;
            trap = Make("tnt");
            trap.AddComponent<AudioSource>();
            var bomb = trap.AddComponent<tnt>();
            bomb.whichInst = shell;
            bomb.tntBodyInstantiatePlace = Make("muzzle", 2);
            bomb.waitTime = 0.5f;
            exit = Make("tnt exit");
            exit.AddComponent<TriigerExit>().tntAdu = trap;
        });
        var player = Player();
        var anim = trap.GetComponent<Animator>();
        // The player entering the trap's trigger starts tntADU at once. After 26 frames the shell
        // copy has left the muzzle at x = 2, moving right at 2.
        Touch(trap, player);
        Assert.Equal("tntADU", anim.state);
        Host.Run(26);
        var shot = Find("tnt shell(Clone)");
        Assert.Equal(2f, shot.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.InRange(shot.transform.position.x, 2f, 2.1f);
        // Ground tagged "Gr" leaves the shell intact, but a "Rope" contact destroys the shell and
        // deactivates the rope.
        Hit(shot, Make("ground", 0, 0, "Gr"));
        Host.Run(1);
        Assert.False(shot == null);
        var rope = Make("rope", 0, 0, "Rope");
        Hit(shot, rope);
        Host.Run(1);
        Assert.True(shot == null);
        Assert.False(rope.activeSelf);
        // The player leaving the trigger plays tntADUBck.
        Host.Trigger(trap, player, Contact.Exit);
        Assert.Equal("tntADUBck", anim.state);
        // Entering and then staying in the trigger means no shell is found after 60 frames, though
        // the trap's AudioSource is playing soundManger's cannon clip.
        Touch(trap, player);
        Host.Trigger(trap, player, Contact.Stay);
        Host.Run(60);
        Assert.Null(Find("tnt shell(Clone)"));
        Assert.True(trap.GetComponent<AudioSource>().isPlaying);
        Assert.Same(soundManger.instance.cannon, trap.GetComponent<AudioSource>().clip);
        // istriggerExit on the trap stays false while the player is inside the exit trigger and
        // turns true when the player leaves it.
        Touch(exit, player);
        Assert.False(trap.GetComponent<tnt>().istriggerExit);
        Host.Trigger(exit, player, Contact.Exit);
        Assert.True(trap.GetComponent<tnt>().istriggerExit);
    }

    /// <summary>
    /// Roll runs twice in one test, so it resets the host itself. This gives the second roller a
    /// fresh host, as the constructor does for the first.
    /// </summary>
    static void Roll<T>() where T : MonoBehaviour, new()
    {
        Host.Reset();
        GameObject box = null;
        Scene(() =>
        {
            box = Make("box", 0, 0.5f);
            var roller = box.AddComponent<T>();
            // Scenes.Serialize fills the roller's fields by name: speed 90 and the two pivot
            // objects half a unit to each side of the box.
            Scenes.Serialize(roller, "speed", 90);
            Scenes.Serialize(roller, "leftClone", Make("left", -0.5f));
            Scenes.Serialize(roller, "rightClone", Make("right", 0.5f));
        });
        // After loading, the box is at x = -1, and each further frame rolls it one unit left.
        Assert.Equal(new Vector3(-1, 0.5f), box.transform.position);
        Host.Run(1);
        Assert.Equal(new Vector3(-2, 0.5f), box.transform.position);
        // Touching a LeftWallCollider reverses it: two frames take it from -2 to 0, one unit right
        // each.
        Touch(box, Make("wall", -3, 0, "LeftWallCollider"));
        Host.Run(2);
        Assert.Equal(new Vector3(0, 0.5f), box.transform.position);
    }

    [Fact]
    public void BoxesRollAQuarterTurnAtATimeAndTheWallsReverseThem()
    {
        Roll<RotationEnemy>();
        Roll<rotateBox>();
    }

    [Fact]
    public void TriggersReleaseBodiesAndChangeThem()
    {
        GameObject free = null, plate = null, stopper = null, rock = null, wood = null;
        HingeJoint2D motor = null;
        Scene(() =>
        {
            free = Make("free");
            free.AddComponent<KinematicFalse>().whichtag = "Rock";
            plate = Make("plate");
            plate.GetComponent<Rigidbody2D>().isKinematic = true;
            Make("rock trigger").AddComponent<rockKinFalse>().myBody = plate.GetComponent<Rigidbody2D>();
            stopper = Make("stopper");
            var both = stopper.AddComponent<linematAnotherObject>();
            both.whichObjKinm = Make("plank");
            both.cannonBall = Make("cannon ball");
            rock = Make("rock", 0, 0, "Rock");
            rock.AddComponent<massChangeRock>().massChange = 5;
            wood = Make("wood");
            wood.AddComponent<Triwood>().colli = wood.GetComponent<BoxCollider2D>();
            motor = Make("motor").AddComponent<HingeJoint2D>();
            motor.useMotor = true;
            motor.gameObject.AddComponent<useMFalse>();
        });
        var player = Player();
        // KinematicFalse releases its own body when hit by an object tagged with whichtag, here
        // "Rock".
        Hit(free, rock);
        Assert.False(free.GetComponent<Rigidbody2D>().isKinematic);
        Touch(Find("rock trigger"), rock);
        Assert.False(plate.GetComponent<Rigidbody2D>().isKinematic);
        var plank = Find("plank").GetComponent<Rigidbody2D>();
        var ball = Find("cannon ball").GetComponent<Rigidbody2D>();
        // Make leaves bodies dynamic, yet the plank and the cannon ball are kinematic after
        // loading, so linematAnotherObject holds them. A player hit frees only the plank, and a
        // rock touch frees the cannon ball.
        Assert.True(plank.isKinematic && ball.isKinematic);
        Hit(stopper, player);
        Assert.False(plank.isKinematic);
        Assert.True(ball.isKinematic);
        Touch(stopper, rock);
        Assert.False(ball.isKinematic);
        // A Rockmass trigger sets the rock's mass to massChange 5. A Box it touches moves to the
        // "upper" sorting layer with mass 2.5.
        Touch(rock, Make("rock mass", 0, 0, "Rockmass"));
        Assert.Equal(5f, rock.GetComponent<Rigidbody2D>().mass);
        var box = Make("box", 0, 0, "Box");
        var sprite = box.AddComponent<SpriteRenderer>();
        var boxBody = box.GetComponent<Rigidbody2D>();
        Touch(rock, box);
        Assert.Equal(("upper", 2.5f), (sprite.sortingLayerName, boxBody.mass));
        // After a player hit, the wood's collider turns into a trigger on the 100th frame, not the
        // 99th.
        Hit(wood, player);
        Host.Run(99);
        Assert.False(wood.GetComponent<BoxCollider2D>().isTrigger);
        Host.Run(1);
        Assert.True(wood.GetComponent<BoxCollider2D>().isTrigger);
        // useMFalse turns the hinge motor off between 100 and 135 frames after loading.
        Assert.True(motor.useMotor);
        Host.Run(35);
        Assert.False(motor.useMotor);
    }

    [Fact]
    public void SpringsAndSlowZonesActOnTheBall()
    {
        GameObject text = null, spring = null, slow = null, zone = null;
        Scene(() =>
        {
            Scenes.Level(1);
            spring = Make("spring", 5);
            var launch = spring.AddComponent<SpringArr>();
            launch.SpringForceX = 3;
            launch.SpringForceY = 12;
            text = new GameObject("no text");
            text.AddComponent<Animator>();
            slow = Make("no collision", 8);
            slow.AddComponent<noCliision>().noText = text;
            // The zone has no script of its own; only its pmsChange tag, which the ball reacts to.
            zone = Make("pms", 12, 0, "pmsChange");
        });
        var body = Ball.GetComponent<Rigidbody2D>();
        Assert.False(text.activeSelf);
        Touch(Ball, spring);
        // The spring sets the ball's velocity outright to SpringForceX 3 and SpringForceY 12. A
        // call to springForce(100) leaves the vertical velocity at 14.
        Assert.Equal((3f, 12f), (body.velocity.x, body.velocity.y));
        Ball.GetComponent<playerScript>().springForce(100);
        Assert.Equal(14f, body.velocity.y, 3);
        // The slow zone shows its text with Notxt and sets Time.timeScale to 0.3. Leaving hides
        // the text and restores timeScale to 1.
        Touch(Ball, slow);
        Assert.True(text.activeSelf);
        Assert.Equal(("Notxt", 0.3f), (text.GetComponent<Animator>().state, Time.timeScale));
        Host.Trigger(Ball, slow, Contact.Exit);
        Assert.False(text.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Touch(Ball, zone);
        // The pmsChange zone sets mass 0.2, gravityScale 2 and timeScale 0.2. Leaving restores
        // timeScale only; the mass stays at 0.2.
        Assert.Equal((0.2f, 2f, 0.2f), (body.mass, body.gravityScale, Time.timeScale));
        Host.Trigger(Ball, zone, Contact.Exit);
        Assert.Equal((0.2f, 1f), (body.mass, Time.timeScale));
    }

    [Fact]
    public void BalloonsArePushedWhileTheBallRidesThem()
    {
        GameObject balloon = null, late = null, parachute = null;
        Scene(() =>
        {
            balloon = Make("balloon");
            balloon.AddComponent<ConstantForce2D>();
            balloon.AddComponent<ballonForce>();
            parachute = Make("parachute");
            late = Make("late balloon");
            late.AddComponent<ConstantForce2D>();
            late.AddComponent<HingeJoint2D>();
            late.AddComponent<EdgeCollider2D>();
            late.AddComponent<ballonControllLatLevel>().parashhot = parachute;
        });
        var player = Player();
        var force = balloon.GetComponent<ConstantForce2D>();
        // The push depends on where the balloon is: riding it at x = 0 gives (70, 0), and at x =
        // 600 it only sinks at (0, -3).
        Host.Collide(balloon, player, Contact.Stay);
        Assert.Equal(new Vector2(70, 0), force.force);
        balloon.transform.position = new Vector3(600, 0);
        Host.Collide(balloon, player, Contact.Stay);
        Assert.Equal(new Vector2(0, -3), force.force);
        // Leaving the balloon pushes it at (-20, 18). Once it is at y = 16, one frame clears the
        // force.
        Host.Collide(balloon, player, Contact.Exit);
        Assert.Equal(new Vector2(-20, 18), force.force);
        balloon.transform.position = new Vector3(0, 16);
        Host.Run(1);
        Assert.Equal(new Vector2(0, 0), force.force);

        var body = late.GetComponent<Rigidbody2D>();
        force = late.GetComponent<ConstantForce2D>();
        // The late balloon starts kinematic and is freed by the first ride, which pushes it at
        // (30, -5).
        Assert.True(body.isKinematic);
        Host.Collide(late, player, Contact.Stay);
        Assert.False(body.isKinematic);
        Assert.Equal(new Vector2(30, -5), force.force);
        // At x = 490 a ride gives (20, 9) and turns the edge collider into a trigger.
        late.transform.position = new Vector3(490, 0);
        Host.Collide(late, player, Contact.Stay);
        Assert.Equal(new Vector2(20, 9), force.force);
        Assert.True(late.GetComponent<EdgeCollider2D>().isTrigger);
        // Leaving sets force (20, 50) at x = 100, but sets velocity (10, -0.1) at x = 300.
        late.transform.position = new Vector3(100, 0);
        Host.Collide(late, player, Contact.Exit);
        Assert.Equal(new Vector2(20, 50), force.force);
        late.transform.position = new Vector3(300, 0);
        Host.Collide(late, player, Contact.Exit);
        Assert.Equal(new Vector2(10, -0.1f), body.velocity);
        // Make also adds a BoxCollider2D; only the added PolygonCollider2D is checked.
        var ledge = Make("ledge", 0, 0, "spclLVl15").AddComponent<PolygonCollider2D>();
        Hit(late, ledge.gameObject);
        Assert.True(ledge.isTrigger);
        // Leaving a freezeZ trigger sets velocity (5, 0), clears the force and sets gravityScale 2
        // on the balloon and the parachute. It also hinges the balloon to its own body.
        Host.Trigger(late, Make("freeze", 0, 0, "freezeZ"), Contact.Exit);
        Assert.Equal((new Vector2(5, 0), new Vector2(0, 0)), (body.velocity, force.force));
        Assert.Equal((2f, 2f), (body.gravityScale, parachute.GetComponent<Rigidbody2D>().gravityScale));
        Assert.Same(body, late.GetComponent<HingeJoint2D>().connectedBody);
    }

    [Fact]
    public void LevelSpecialsStartVehiclesPlaceThemAtTheCheckpointAndRaiseWater()
    {
        WheelJoint2D wheel = null;
        GameObject car = null, vehicle6 = null, vehicle9 = null, box = null, water = null, flood = null, falling = null;
        rsetLv1 reset = null;
        Scene(() =>
        {
            wheel = Make("wheel").AddComponent<WheelJoint2D>();
            wheel.useMotor = true;
            car = Make("car");
            var start = car.AddComponent<lv25startvehi>();
            start.wheel1 = start.wheel2 = wheel.gameObject;
            vehicle6 = Make("vehicle6");
            vehicle6.AddComponent<lv6wehiCp>();
            vehicle9 = Make("vehicle9");
            vehicle9.AddComponent<lv9Wehicale>();
            box = Make("box");
            reset = new GameObject("reset").AddComponent<rsetLv1>();
            reset.box = box;
            water = Make("water", 370, -10);
            water.AddComponent<waterLevelhighScript>();
            flood = Make("flood", 320, 100);
            Make("flood switch").AddComponent<lv29WaTERuP>().Water = flood;
            Make("water switch").AddComponent<waterUpSwitch>();
            falling = Make("falling");
            falling.GetComponent<Rigidbody2D>().isKinematic = true;
            falling.AddComponent<ULFALLDOWN>();
        });
        var player = Player();
        // The build set useMotor, but it is off after loading. A player hit on the car turns it
        // on.
        Assert.False(wheel.useMotor);
        Hit(car, player);
        Assert.True(wheel.useMotor);
        // With no checkpoint saved, lv9Wehicale moves its vehicle to (12.303, -0.586) at load.
        Assert.Equal(new Vector3(12.303f, -0.586f), vehicle9.transform.position);
        Game.currentLevel = 2;
        // ResetPosition moves the box to (106.01, -4.6) only for currentLevel 1. For level 2 the
        // box stays at the origin.
        reset.ResetPosition();
        Assert.Equal(new Vector3(0, 0), box.transform.position);
        Game.currentLevel = 1;
        reset.ResetPosition();
        Assert.Equal(new Vector3(106.01f, -4.6f), box.transform.position);
        Hit(Find("flood switch"), player);
        Hit(Find("water switch"), player);
        // In 10 frames the flood rises 0.82 and the water 0.2.
        Host.Run(10);
        // waterUp is static and outlives scene loads, so it is cleared before the reload below.
        // The position checks only read what the 10 frames did.
        waterLevelhighScript.waterUp = false;
        Assert.Equal(new Vector3(320, 100.82f), flood.transform.position);
        Assert.Equal(new Vector3(370, -9.8f), water.transform.position);
        // A CarFAll trigger releases the body. Below y = 0 its collider becomes a trigger, and a
        // TrainDo hit destroys it a frame later.
        Touch(falling, Make("car fall", 0, 0, "CarFAll"));
        Assert.False(falling.GetComponent<Rigidbody2D>().isKinematic);
        falling.transform.position = new Vector3(0, -1);
        Host.Run(1);
        Assert.True(falling.GetComponent<Collider2D>().isTrigger);
        Hit(falling, Make("train", 0, 0, "TrainDo"));
        Host.Run(1);
        Assert.True(falling == null);
        // With "Cp" saved as 1, reloading reruns the build action. vehicle6 and vehicle9 then
        // refer to the new objects, which start at the checkpoint positions.
        PlayerPrefs.SetInt("Cp", 1);
        Load("test");
        Assert.Equal(new Vector3(85.23f, -6.32f), vehicle6.transform.position);
        Assert.Equal(new Vector3(123.05f, -4.98f), vehicle9.transform.position);
    }
}
