using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game played on the stand-in engine, through the level as the example builds it.
/// </summary>
public class GameTests
{
    StringWriter log = new StringWriter();
    NewAI ai;

    public GameTests()
    {
        Console.SetOut(log);
        Engine.HasQuit = false;
        Engine.Scenes[1] = Level.Build;
        Engine.Load(1);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Engine.Frame();
        ai = NewAI.Instance;
    }

    static GameObject Find(string name)
    {
        return Engine.Objects.Find(o => o.name == name);
    }

    static void Press(string button)
    {
        Input.Press(button);
        Engine.Frame();
    }

    /// <summary>
    /// Places the ghost on the item, then possesses it from input.
    /// </summary>
    static void Possess(string name)
    {
        Find("ghost").transform.position = Find(name).transform.position;
        Engine.Frame();
        Press("Possess");
    }

    int Count(string text)
    {
        return log.ToString().Split(text).Length - 1;
    }

    [Fact]
    public void GhostMovesAtSpeedNormalizedAndStaysWhilePossessing()
    {
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Engine.Run(1);
        Vector3 position = Find("ghost").transform.position;
        Assert.Equal(4.9, Vector2.Distance(position, new Vector2(6, 2.5f)), 2);
        Assert.Equal(position.x - 6, position.y - 2.5f, 3);

        Possess("phone");
        position = Find("ghost").transform.position;
        Engine.Run(1);
        Assert.Equal(position.x, Find("ghost").transform.position.x);
    }

    [Fact]
    public void PossessHidesGhostAndUnpossessShowsItAtTheItem()
    {
        Press("Possess");
        Assert.Equal(1, Count("Pressed E"));
        Assert.Equal(0, Count("Possessed"));

        Possess("Torch");
        Assert.True(Find("Torch").GetComponent<Torch>().isPossessed);
        Assert.False(Find("ghost").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("ghost").GetComponent<Collider2D>().enabled);
        Assert.Equal(1, Count("Possessed = Torch"));

        Engine.Run(1);
        Press("Possess");
        Assert.Equal(Find("Torch").transform.position.x, Find("ghost").transform.position.x);
        Assert.True(Find("ghost").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("Torch").GetComponent<Torch>().isPossessed);
        Assert.Equal(1, Count("Unpossessed..."));
    }

    [Fact]
    public void InteractUsesOnlyThePossessedItem()
    {
        Press("Interact");
        Possess("Ball");
        Press("Interact");
        Assert.Equal(1, Count("This is A Torch Item!!!"));
        Press("Possess");
        Possess("Light");
        Press("Interact");
        Assert.Equal(2, Count("This is A Torch Item!!!"));
        Press("Possess");
        Possess("boot");
        Press("Interact");
        Assert.Equal(1, Count("boot - Ability Using"));
        Assert.Equal(0, Count("rolling ball - Ability Using"));
    }

    [Fact]
    public void TorchStallsTheThiefAndIsThrownFromTheFifthToggle()
    {
        // A second torch's stall is still running when the first torch is toggled.
        Torch second = new GameObject("second torch").AddComponent<Torch>();
        Level.Set(second, "lightSR", new SpriteRenderer());
        second.isPossessed = true;
        Press("Interact");
        second.isPossessed = false;
        Engine.Run(0.5f);
        Possess("Torch");
        for (int toggle = 1; toggle <= 4; toggle++)
        {
            Press("Interact");
            Assert.Equal(toggle % 2 == 0, Find("fire").GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(0, Thief.Instance.speed);
            Engine.Run(1);
            Assert.Equal(1, Thief.Instance.speed);
        }
        Assert.NotNull(Find("Torch").transform.parent);

        Press("Interact");
        Assert.Null(Find("Torch").transform.parent);
        Assert.False(Find("Torch").GetComponent<Collider2D>().isTrigger);
        Assert.True(Find("Torch").GetComponent<Rigidbody2D>().velocity.y > 9);
        Engine.Run(2.9f);
        Assert.Equal(0, Thief.Instance.speed);
        Assert.Equal(0.2, Find("Torch").transform.position.y, 2);
        Engine.Run(0.2f);
        Assert.Equal(1, Thief.Instance.speed);
    }

    [Fact]
    public void PhoneCallsTheThiefOnceAndHoldsItThere()
    {
        Engine.Run(3);
        Possess("phone");
        Press("Interact");
        Press("Interact");
        Assert.Equal(5, ai.goalWaypoint);
        Assert.Equal(10, ai.moveSpeed);
        Engine.Run(1);
        Assert.Equal(0, ai.moveSpeed);
        Assert.True(ai.transform.position.x > 8.5f);
        Engine.Run(5);
        Assert.Equal(5, ai.moveSpeed);

        // Called during the thief's start pause, it walks on after standing at the phone.
        Engine.Load(1);
        Possess("phone");
        Press("Interact");
        Engine.Run(10);
        Assert.Equal(5, NewAI.Instance.moveSpeed);
    }

    [Fact]
    public void WaterTapFloodsUntilTheThiefTurnsItOffAndWorksAgainOnceDrained()
    {
        Transform water = Find("water").transform;
        Possess("tap");
        Press("Interact");
        Assert.Equal(0, ai.goalWaypoint);
        Engine.Run(2);
        Assert.Equal(-2.89, water.position.y, 3);

        Engine.Run(1.5f);
        Assert.Equal(5f / 3, ai.moveSpeed);
        Press("Interact");
        Assert.Equal(1, Count("Started Water Tap..."));
        Engine.Run(0.5f);
        Assert.True(water.position.y <= -3);
        Press("Interact");
        Assert.Equal(2, Count("Started Water Tap..."));
        Assert.Equal(5, ai.moveSpeed, 3);
    }

    [Fact]
    public void BootHopsSendingTheThiefBackAndBallRolls()
    {
        Transform boot = Find("boot").transform;
        Collider2D lidSwitch = Find("floor lid switch").GetComponent<Collider2D>();
        lidSwitch.enabled = false;
        Possess("boot");
        Input.SetAxis("Horizontal", 1);
        Engine.Run(0.3f);
        Assert.True(boot.position.x > -4 && boot.position.y > 0.5f);
        Assert.Equal(0, ai.goalWaypoint);
        Assert.True(lidSwitch.enabled);
        Input.SetAxis("Horizontal", 0);
        Engine.Run(1);
        Assert.Equal(0.25, boot.position.y, 2);

        Press("Possess");
        Possess("rolling ball");
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Assert.Equal(15, Find("rolling ball").transform.position.x, 1);
        Assert.Equal(0.25, Find("rolling ball").transform.position.y, 2);
    }

    [Fact]
    public void BootNeitherHopsInTheAirNorSendsBackAThiefPastIndexTwo()
    {
        Engine.Run(4);
        Assert.Equal(3, ai.currentWaypointIndex);
        Possess("boot");
        Input.SetAxis("Horizontal", 1);
        Engine.Run(0.3f);
        Assert.True(Find("boot").GetComponent<Rigidbody2D>().velocity.y < 1.1f);
        Assert.Equal(-1, ai.goalWaypoint);
        Assert.False(Find("floor lid switch").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void ThiefSteppingOnTheSwitchHidesTheLid()
    {
        Engine.Run(3.7f);
        Assert.True(Find("floor lid").activeSelf);
        Engine.Run(0.3f);
        Assert.False(Find("floor lid").activeSelf);
        Assert.False(Find("floor lid switch").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void FireMakesTheFuseFlickerAndEndOff()
    {
        GameObject lamp = Find("fuse lamp");
        Find("Torch").transform.position = Find("fuse").transform.position;
        Engine.Frame();
        Assert.False(lamp.activeSelf);
        Engine.Run(0.2f);
        Assert.True(lamp.activeSelf);
        Engine.Run(1.2f);
        Assert.False(lamp.activeSelf);
        Engine.Run(1);
        Assert.False(lamp.activeSelf);
    }

    [Fact]
    public void WaterReachingTheMainSwitchTurnsLightsOffAndShowsTheMenu()
    {
        Find("water").transform.position = new Vector2(0, -2.75f);
        Possess("tap");
        Press("Interact");
        Assert.False(Find("game over menu").activeSelf);
        Engine.Run(1.2f);
        Assert.False(Find("lamp 1").activeSelf);
        Assert.False(Find("lamp 2").activeSelf);
        Assert.True(Find("game over menu").activeSelf);
    }

    [Fact]
    public void GameOverMenuRestartsTheLevelAndQuits()
    {
        GameObject ghost = Find("ghost");
        Find("game over menu").GetComponent<GameOverMenu>().OnClick_Restart();
        Assert.NotSame(ghost, Find("ghost"));
        Assert.False(Find("game over menu").activeSelf);
        Engine.Frame();
        Assert.Equal(2, Count("Playing music: theme"));
        Assert.Same(Find("ghost").GetComponent<Player>(), Player.Instance);

        Find("game over menu").GetComponent<GameOverMenu>().OnClick_Quit();
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void ThiefWaitsFacingFrontThenWalksItsWaypoints()
    {
        Engine.Run(2.9f);
        Assert.Equal(0, ai.transform.position.x);
        Assert.Equal(ThiefAnimState.front, ai.currentAnimState);
        Engine.Run(0.5f);
        Assert.True(ai.transform.position.x > 1);
        Assert.Equal(ThiefAnimState.walk, ai.currentAnimState);
        Assert.Equal(1, ai.transform.localScale.x);

        ai.waypoints = new Transform[0];
        Engine.Frame();
        Assert.Equal(1, Count("No waypoints assigned."));
    }

    [Fact]
    public void ThiefTurnsAtBothEndsAndAGoalIsClearedOnArrival()
    {
        Engine.Run(5.3f);
        Assert.Equal(-1, ai.transform.localScale.x);
        ai.goalWaypoint = 5;
        Engine.Run(1);
        Assert.Equal(-1, ai.goalWaypoint);
        Assert.True(ai.transform.position.x > 8.5f);
        Engine.Run(3);
        Assert.Equal(1, ai.transform.localScale.x);
    }

    [Fact]
    public void OldThiefWalksAndTurnsAtATrigger()
    {
        Transform thief = Thief.Instance.transform;
        Engine.Run(1);
        Assert.Equal(-16, thief.position.x, 1);
        Assert.Equal(1, thief.localScale.x);
        Engine.Run(2);
        Assert.Equal(new Vector2(-1, 0), Thief.Instance.Direction);
        Assert.Equal(-1, thief.localScale.x);
        Assert.Equal(-16, thief.position.x, 1);
    }

    [Fact]
    public void MusicPlaysTheFirstClipAndSwitches()
    {
        Assert.Equal(1, Count("Playing music: theme"));
        BGMManager.Instance.PlayBGM(1);
        Assert.Equal(1, Count("Playing music: chase"));
    }
}
