/*
 * Rule checks drive the game manager directly through Kill, without shooting, to test level
 * completion, unlocking, the civilian limit, the pause guard and the rocket timer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    Gamemanager manager => Get<Gamemanager>();

    [Fact]
    public void EachLevelCompletesAtTwiceItsNumberInKills()
    {
        // For each level n from 1 to 15, un_lock is set to n, so completion must raise it by
        // exactly one. The 2n-1 kills must leave it unchanged and the 2n-th must complete the
        // level; for level 4, that is 8 kills. Levels that fail either check are collected.
        var missed = Enumerable.Range(1, 15).Where(level =>
        {
            Level(level);
            PlayerPrefs.SetInt("un_lock", level);
            Kill(2 * level - 1);
            bool early = PlayerPrefs.GetInt("un_lock") != level;
            Kill(1);
            return early || PlayerPrefs.GetInt("un_lock") != level + 1 || !Get<playerControler>().gamecompleat;
        });
        Assert.Empty(missed);
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothing()
    {
        // Completing level 3 after 6 kills must leave a higher un_lock of 5 unchanged.
        Level(3);
        PlayerPrefs.SetInt("un_lock", 5);
        Kill(6);
        Assert.True(Get<playerControler>().gamecompleat);
        Assert.Equal(5, PlayerPrefs.GetInt("un_lock"));
    }

    [Fact]
    public void TheTenthCivilianEndsTheLevelNotTheNinth()
    {
        Level(1);
        Kill(9, civilians: true);
        Assert.False(manager.tomanycivilindestory.activeSelf);
        Kill(1, civilians: true);
        Assert.True(manager.tomanycivilindestory.activeSelf);
        Run("wait 2.1");
        Assert.True(manager.Panal_levelfaild.activeSelf);
    }

    [Fact]
    public void EscapeDoesNotPauseOverTheFailOrCompletionPanel()
    {
        Level(1);
        Kill(10, civilians: true);
        Run("wait 2.1", "key Escape");
        Assert.False(manager.panal_pause.activeSelf);

        Level(1);
        Kill(2);
        Run("wait 3.1", "key Escape");
        Assert.True(manager.panal_compleate.activeSelf);
        Assert.False(manager.panal_pause.activeSelf);
    }

    [Fact]
    public void APickupTakenWhileFiringEndsRocketModeAfterFiveSeconds()
    {
        Level(15);
        blutfire gun = Get<blutfire>();
        Run("click fireON");
        // What driving into the pickup sets, in a frame where the gun is ready.
        gun.rocket = gun.rocketlife = true;
        Run("wait 4.9");
        Assert.True(gun.rocket);
        Run("wait 0.3");
        Assert.False(gun.rocket);
    }
}
