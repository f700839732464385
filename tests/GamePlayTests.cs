/*
 * Gameplay scenarios open a level through the GameTest helpers, drive it with text commands
 * (click, wait, drag, tilt, key) and then check the game's objects, PlayerPrefs and captured
 * console output. The three properties look up the first live instance on every read, so after a
 * scene reload they return the new objects rather than the old ones. Timings in the commands are
 * tuned to the level layouts, so a wait or a steering time that is too short or too long can miss
 * a car, a pickup or a bomb.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Re-queried on each access, which the restart check relies on when it compares against a
    /// saved instance.
    /// </summary>
    Gamemanager manager => Get<Gamemanager>();
    playerControler player => Get<playerControler>();
    InGameOnclickCanves controls => Get<InGameOnclickCanves>();

    [Fact]
    public void LevelStartShowsTheLayoutTargetAndTruck()
    {
        // With controls "none", level 13 shows 26 as its target, twice the level number, as
        // RuleTests also requires.
        Level(13, "none");
        Assert.True(manager.level_4.activeSelf);
        Assert.Equal("26", Text("enemyText"));
        Assert.True(manager.truckBody[0].activeSelf);
        Assert.True(manager.Steering[0].activeSelf);
        Assert.Contains("hide all ads", output.ToString());
        // The stored truck number is one above the array index: truck 6 shows Steering[5], and the
        // default truck 1 shows index 0.
        PlayerPrefs.SetInt("truckSelected", 6);
        Open(2);
        Assert.True(manager.Steering[5].activeSelf);
    }

    [Fact]
    public void DrivingFollowsThePedalsSteeringAndCameras()
    {
        Level(1, "none");
        Transform orbit = GameObject.Find("orbit camera").transform;
        // Heading of the orbit camera around the origin in the x–z plane; the drag must turn it by
        // more than 0.2 radians.
        float heading = MathF.Atan2(orbit.position.x, orbit.position.z);
        Run("drag 2 0", "wait 0.2", "release");
        Assert.True(MathF.Abs(MathF.Atan2(orbit.position.x, orbit.position.z) - heading) > 0.2f);

        Run("click touch");
        // Touch controls start at speed 8; holding the pedal for 0.5 s raises it to 12–14, and a
        // 0.2 s brake brings it back to 8–10.
        Assert.Equal(8, player.speed);
        Assert.True(Shown("touchpanal"));
        Run("click btnacclratorDn", "wait 0.5");
        Assert.InRange(player.speed, 12, 14);
        Assert.True(manager.GetComponent<AudioSource>().pitch > 1);
        Assert.Equal(Mathf.RoundToInt(player.speed).ToString(), Text("speedText"));
        Assert.True(controls.playerCanvesBody.transform.localScale.x < 1);
        Run("click btnacclratorUp", "click btnBreakDn", "wait 0.2", "click btnBreakUP");
        Assert.InRange(player.speed, 8, 10);

        Run("click btnleftDn", "wait 2", "click btnleftUp");
        // Holding left for 2 s must end exactly at -6.5, so the sideways move stops there rather
        // than running on.
        Assert.Equal(-6.5f, player.transform.position.x);
        Run("click tild", "tilt 1", "wait 0.5");
        // Switching to tilt with full tilt for 0.5 s moves the truck 3 units right, from -6.5 to
        // -3.5, and rolls the cab view by 8 degrees.
        Assert.Equal(-3.5f, player.transform.position.x, 0.01f);
        Assert.Equal(8, controls.playerCanvesBody.transform.localEulerAngles.z, 0.01f);

        Run("click changeCamera");
        Assert.True(controls.camreaEye.activeSelf);
        Assert.False(controls.camreaHead.activeSelf);
        Assert.True(controls.playerCanvesBody.activeSelf);
        Run("click changeCameraHead");
        Assert.True(controls.camreaHead.activeSelf);
        Vector3 offset = manager.manCamere.transform.position - player.transform.position;
        // The head camera sits 5 above and about 12 behind the truck; z is rounded because it is
        // only approximately -12.
        Assert.Equal((0f, 5f, -12f), (offset.x, offset.y, MathF.Round(offset.z)));
    }

    [Fact]
    public void FiringShootsTwinBulletsAndThePickupGivesRockets()
    {
        Level(15, "touch");
        // At the right edge of the road, clear of the cars.
        Run("click btnRightDn", "wait 1.2", "click fireON", "wait 0.1");
        Assert.Equal(2, Engine.FindAll<bullet>().Length);
        Run("click fireOf", "wait 3");
        Assert.Empty(Engine.FindAll<bullet>());

        Run("wait 10");
        Transform pickup = GameObject.FindGameObjectWithTag("rocket").transform;
        // The rocket pickup is expected 185–200 units ahead in z; 7 s at the raised speed must
        // reach it and remove it.
        Assert.InRange(pickup.position.z - player.transform.position.z, 185, 200);
        Run("click btnacclratorDn", "wait 7");
        Assert.Null(GameObject.FindGameObjectWithTag("rocket"));
        Run("click fireON", "wait 0.1");
        Assert.Equal("rocket", Engine.FindAll<bullet>().Single().gameObject.name);
        Assert.True(Shown("rocket timer"));
    }

    [Fact]
    public void ShotEnemiesAreWreckedUntilTheLevelIsComplete()
    {
        Level(1);
        Run("click fireON", "wait 2");
        // Shots still in flight may wreck more of the layout's cars.
        Assert.True(int.Parse(manager.enemyText.text) <= 0);
        Assert.NotEmpty(Engine.FindAll<demagecar>());
        Assert.Equal(2, PlayerPrefs.GetInt("un_lock"));
        Run("wait 3");
        Assert.True(manager.panal_compleate.activeSelf);
        Assert.False(player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ShotCiviliansAreWrecked()
    {
        Level(1, "touch");
        // Steering left for 0.667 s lines the truck up with one civilian car, so exactly one fewer
        // remains after firing.
        int civilians = Engine.FindAll<EnemyCar>().Count(c => c.gameObject.tag == "trafic");
        Run("click btnleftDn", "wait 0.667", "click btnleftUp", "click fireON", "wait 1");
        Assert.Equal(civilians - 1, Engine.FindAll<EnemyCar>().Count(c => c.gameObject.tag == "trafic"));
        Assert.Contains("trafic ko damaka huwa ha", output.ToString());
    }

    [Fact]
    public void ABombStopsTheTruckAndFailsTheLevel()
    {
        Level(1, "touch");
        // Steering right for the same 0.667 s puts the truck on a bomb; the speed must drop to 0.
        Run("click btnRightDn", "wait 0.667", "click btnRightUp", "click btnacclratorDn", "wait 5");
        Assert.Equal(0, player.speed);
        Assert.Contains(manager.GetComponent<AudioSource>().played, clip => clip == manager.crashSound);
        Assert.True(manager.broken_glass.activeSelf);
        Run("wait 2");
        Assert.True(manager.Panal_levelfaild.activeSelf);
    }

    [Fact]
    public void ACoinAddsOneToTheScoreOnce()
    {
        Level(1);
        Run("wait 3");
        Assert.Equal("1", Text("ScoreText"));
        // The menu's default total of 100 plus one coin gives 101.
        Assert.Equal(101, PlayerPrefs.GetInt("totalScore"));
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Level(1);
        Run("key Escape");
        Assert.True(manager.panal_pause.activeSelf);
        // Pausing sets both the speed and the time scale to 0; resuming restores the starting
        // speed of 8.
        Assert.Equal(0, player.speed);
        Assert.Equal(0, Time.timeScale);
        Run("key Escape");
        Assert.False(manager.panal_pause.activeSelf);
        Assert.Equal(8, player.speed);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AfterTheLevelNextRestartAndMenu()
    {
        Level(1);
        // Two kills complete level 1; "next" after the completion panel must reach the menu with
        // level 2 stored and the stage panel open.
        Kill(2);
        Run("wait 3.1", "click next_btn", "wait 5.5");
        Assert.Equal("menue", Engine.sceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.True(Get<ManMenueManager>().stage_panal.activeSelf);
        Assert.Contains("AdMob native", output.ToString());
        // Either of two ad paths is accepted after "next".
        Assert.Matches("AppLovin interstitial|Unity Ads", output.ToString());

        Level(1);
        Gamemanager first = manager;
        Run("click Restart", "wait 5.5");
        Assert.Equal("GamePlay", Engine.sceneName);
        Assert.NotSame(first, manager);
        Assert.Contains("Heyzap interstitial", output.ToString());
        // The menu must load within 0.04 s of the click.
        Run("click menue", "wait 0.04");
        Assert.Equal("menue", Engine.sceneName);
    }

    [Fact]
    public void TheHelicopterFollowsAndFallsSilentWhenPlayHalts()
    {
        Level(1);
        Transform helicopter = GameObject.Find("helicopter").transform;
        AudioSource sound = helicopter.GetComponent<AudioSource>();
        Run("wait 1");
        Assert.True(helicopter.position.z > -20);
        Assert.True(sound.isPlaying);
        Run("key Escape");
        Assert.True(sound.paused);
    }

    [Fact]
    public void PassedRoadIsRemovedPropsSpinAndRingButtonsSwap()
    {
        Level(1);
        // Counting road colliders before and after 4 s of driving shows that road pieces left
        // behind are removed.
        int road = Engine.FindAll<Collider>().Count(c => c.gameObject.tag == "road");
        Run("click btnacclratorDn", "wait 4");
        Assert.True(Engine.FindAll<Collider>().Count(c => c.gameObject.tag == "road") < road);
        Assert.NotEqual(0, GameObject.Find("fan").transform.localEulerAngles.z);
        Assert.NotEqual(0, GameObject.Find("windmill").transform.localEulerAngles.z);
        Run("click btnRing");
        Assert.True(manager.soundOFF.activeSelf);
        Assert.False(manager.soundon.activeSelf);
        Run("click btnRingOFF");
        Assert.True(manager.soundon.activeSelf);
    }
}
