/*
 * Menu scenarios open the loading scene or the menu (scene 1) and check panels, buttons, audio and
 * the PlayerPrefs that the menu writes. Several checks reopen the menu to see which choices
 * persist across a reload and which apply only once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    ManMenueManager menu => Get<ManMenueManager>();

    [Fact]
    public void StartUpLoadingFillsTheBarThenOpensTheMenu()
    {
        // The loading bar reads 50% at 1.5 s, and the menu opens by 3.1 s.
        Engine.Load(0);
        Run("wait 1.5");
        Assert.Equal("50%", Text("percent"));
        Run("wait 1.6");
        Assert.Equal("menue", Engine.sceneName);
    }

    [Fact]
    public void MenuStartSavesTheDefaultsAndHidesTheUnlockedLevels()
    {
        Open(1);
        // First start writes the defaults un_lock 1, totalScore 100 and truckSelected 1.
        Assert.Equal(new[] { 1, 100, 1 }, new[] { "un_lock", "totalScore", "truckSelected" }.Select(PlayerPrefs.GetInt));
        Assert.Equal("100", Text("ScoreText"));
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        Assert.Contains("hide all ads", output.ToString());
        Assert.True(menu.load_2.activeSelf);

        // With un_lock 11, the cover for level 11 is hidden and the cover for level 12 is still
        // shown, so levels up to un_lock are open.
        PlayerPrefs.SetInt("un_lock", 11);
        Open(1);
        Assert.False(menu.load_11.activeSelf);
        Assert.True(menu.load_12.activeSelf);
    }

    [Fact]
    public void MenuButtonsMoveBetweenThePanels()
    {
        Open(1);
        Run("key Escape");
        Assert.True(menu.btn_quit.activeSelf);
        Run("key Escape");
        Assert.False(menu.btn_quit.activeSelf);
        Run("key Escape", "click no_quit");
        Assert.False(menu.btn_quit.activeSelf);
        Assert.True(menu.panal_menur_btn.activeSelf);

        Run("click play");
        Assert.True(menu.stage_panal.activeSelf);
        Assert.False(menu.man_panal.activeSelf);
        Run("click click_stage_1");
        Assert.True(menu.play_panal.activeSelf);
        Run("click back");
        Assert.False(menu.play_panal.activeSelf);
        Run("click back_stage");
        Assert.True(menu.man_panal.activeSelf);
        Assert.False(menu.stage_panal.activeSelf);

        Run("click more", "click rateUS");
        // Split gives one more piece than there are matches, so 3 pieces means both buttons opened
        // a store link.
        Assert.Equal(2, output.ToString().Split("open https://play.google.com/store/").Length - 1);
        Run("click quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicAndSoundSwitchTheirButtonsAndTheSoundChoiceIsKept()
    {
        Open(1);
        AudioSource music = menu.GetComponent<AudioSource>();
        Run("click music_ON");
        Assert.True(music.mute);
        Assert.True(menu.btn_musicOFF.activeSelf);
        Assert.False(menu.btn_musicON.activeSelf);
        Run("click music_Off");
        Assert.False(music.mute);
        Assert.True(menu.btn_musicON.activeSelf);

        Run("click game_soundOF");
        Assert.True(AudioListener.pause);
        // The sound-off choice must survive reopening the menu, and turning sound back on stores
        // 1.
        Open(1);
        Assert.True(AudioListener.pause);
        Assert.True(menu.btn_soundOFF.activeSelf);
        Run("click game_soundOn");
        Assert.False(AudioListener.pause);
        Assert.True(menu.btn_soundON.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("game_sount"));
    }

    [Fact]
    public void LevelChoiceLoadsTheGameWithAdsOnTheWay()
    {
        Open(1);
        Run("click play", "click level_3");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.True(menu.play_panal.activeSelf);
        Assert.True(menu.bacck_truck.activeSelf);
        // Timeline: the native ad is logged by 0.5 s, the interstitial only after 0.5 s but by 2.2
        // s while still in the menu, and GamePlay is loaded by 3.7 s.
        Run("click play_level", "wait 0.5");
        Assert.Contains("AdMob native", output.ToString());
        Assert.DoesNotContain("AdMob interstitial", output.ToString());
        Run("wait 1.7");
        Assert.Contains("AdMob interstitial", output.ToString());
        Assert.Equal("menue", Engine.sceneName);
        Run("wait 1.5");
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void NextLevelOpensTheStagePanelScrolledOnce()
    {
        Open(1);
        // nextLevel 3 opens the stage panel scrolled to x -754; the next reopen shows the main
        // panel, so the value is used only once.
        PlayerPrefs.SetInt("nextLevel", 3);
        Open(1);
        Assert.True(menu.stage_panal.activeSelf);
        Assert.False(menu.man_panal.activeSelf);
        Assert.Equal(-754, menu.panalStages.transform.position.x);
        Open(1);
        Assert.True(menu.man_panal.activeSelf);
    }
}
