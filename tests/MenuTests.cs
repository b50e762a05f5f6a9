/*
 * Covers the splash scene and the menu scene: the timed fade into the menu, the loading panel
 * opening into the main menu item by item, ad calls and the ShowAds opt-out, the level-select and
 * back transitions, level loading with progress, the external links, level unlocking and rewards
 * saved in PlayerPrefs, the exit dialog, and a second panel set. Results are read from active
 * objects, button states, saved prefs and output captured through Out.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 7: the splash and the menu.</summary>
public class MenuTests : Play
{
    [Fact]
    public void Splash_fades_after_10_s_and_loads_the_menu_2_s_later()
    {
        Load(0);
        // The fade must still be off at 9.9 s and on at 10 s. The menu scene follows 2 s after
        // that.
        Wait(9.9f);
        Assert.False(On("Fade"));
        Wait(0.1f);
        Assert.True(On("Fade"));
        Wait(2);
        Assert.Equal("1-Menu", Scene);
    }

    [Fact]
    public void Loading_panel_swaps_to_the_main_menu_and_opens_each_item_after_its_delay()
    {
        Load(11);
        Wait(10);
        Assert.True(On("Fade"));
        Wait(1);
        // At 11 s the main menu replaces the loading panel and its items are still hidden. Play
        // appears 0.1 s later and Policy by 0.4 s.
        Assert.True(On("Main_Menu") && !On("Loading_Panel") && !On("Fade") && !On("Btn_Play"));
        Wait(0.1f);
        Assert.True(On("Btn_Play") && !On("Btn_Rate_Us"));
        Wait(0.3f);
        Assert.True(On("Btn_Policy"));
    }

    [Fact]
    public void Menu_opens_the_loading_panel_with_an_interstitial_and_a_banner()
    {
        var output = Out();
        Load(11);
        Assert.True(On("Loading_Panel") && !On("Fade") && !On("Level_Select"));
        Assert.Contains("ConsoliAds ShowInterstitial 0", output.ToString());
        Assert.Contains("ConsoliAds ShowBanner 8", output.ToString());
    }

    [Theory]
    [InlineData("LevelSelect", "Level_Select")]
    [InlineData("MainMenu", "Loading_Panel")]
    public void Menu_opens_the_panel_a_level_asked_for_and_clears_the_request(string screen, string panel)
    {
        // The screen a level asked for opens the matching panel. The request is then reset to an
        // empty string so a later load does not repeat it.
        Load(11, screen);
        Assert.True(On(panel));
        Assert.Equal(string.Empty, GameManager.MenuScreen);
    }

    [Fact]
    public void Menu_shows_no_ads_when_ShowAds_is_1()
    {
        Load(0);
        // ShowAds is set to 1 before the menu opens, so neither opening the menu nor loading a
        // level may log any ad call.
        PlayerPrefs.SetInt("ShowAds", 1);
        var output = Out();
        Open("1-Menu");
        Send("Menu", "LevelLoader", 1);
        Assert.DoesNotContain("ConsoliAds", output.ToString());
    }

    [Fact]
    public void Play_fades_from_the_closed_menu_to_level_select_and_Back_to_the_loading_panel()
    {
        Load(11);
        // The menu is opened fully first, so Play starts from the closed state.
        Wait(11.5f);
        Send("Menu", "BtnPlay");
        Wait(1);
        Assert.True(On("Fade") && !On("Btn_Policy"));
        Wait(1);
        Assert.True(On("Level_Select") && !On("Main_Menu") && !On("Fade"));
        Send("Menu", "BtnBack");
        Wait(1);
        Assert.True(On("Loading_Panel") && !On("Level_Select"));
    }

    [Fact]
    public void Level_button_shows_the_load_progress_then_loads_that_level()
    {
        Load(11, "LevelSelect");
        var progress = C<Text>("Txt_Progress");
        var bar = C<Image>("Progress_Bar");
        Send("Menu", "LevelLoader", 3);
        Wait(0.02f);
        Assert.True(On("Level_Load") && !On("Level_Select"));
        // One 0.02 s step shows 0%. The next step shows 90% with the bar at 0.9, and the Level_3
        // scene is already loaded.
        Assert.Equal("0%", progress.text);
        Wait(0.02f);
        Assert.Equal("90%", progress.text);
        Assert.Equal(0.9f, bar.fillAmount);
        Assert.Equal("Level_3", Scene);
    }

    [Fact]
    public void Links_open_their_addresses_and_the_store_links_log_analytics()
    {
        Load(11);
        var output = Out();
        Send("Menu", "Rateus");
        Send("Menu", "Moregames");
        Send("Menu", "Policy_Btn");
        // The expected output lines come in the order the buttons were sent. Only the two store
        // links add an analytics line after their URL line.
        Assert.Equal(new[]
        {
            "OpenURL https://play.google.com/store/apps/details?id=com.example.prisonescape",
            "FirebaseAnalytics MainMenuDesignEvents Level11 : RateUsClicked",
            "OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en",
            "FirebaseAnalytics MainMenuDesignEvents Level11 : MoreAppsClicked",
            "OpenURL http://studio.example/privacy.html",
        }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// Counts how many of the ten level buttons, Btn_Level_1 to Btn_Level_10, are interactable.
    /// </summary>
    static int Unlocked() => Enumerable.Range(1, 10).Count(n => C<Button>("Btn_Level_" + n).interactable);

    [Fact]
    public void Level_buttons_open_one_on_a_fresh_install_one_more_per_reward_and_all_at_once()
    {
        Load(11, "LevelSelect");
        // A fresh install opens one level. Each reward opens one more, and unlocking all opens
        // every button and saves 10.
        Assert.Equal(1, Unlocked());
        Send("Level_Select", "RewardComplete");
        Assert.True(C<Button>("Btn_Level_2").interactable);
        Assert.Equal(2, Unlocked());
        Send("Level_Select", "UnlockedAllLevels");
        Assert.Equal(10, Unlocked());
        Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked", 1));
    }

    [Fact]
    public void Reward_never_unlocks_past_the_buttons()
    {
        Load(0, "LevelSelect");
        // Progress is already at the tenth and last button, so a reward must leave the saved value
        // at 10 instead of raising it to 11.
        PlayerPrefs.SetInt("LevelsUnlocked", 10);
        Open("1-Menu");
        Send("Level_Select", "RewardComplete");
        Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked", 1));
    }

    [Fact]
    public void Reward_after_unlocking_all_keeps_ten_levels_for_the_next_load()
    {
        Load(11, "LevelSelect");
        var output = Out();
        Send("Level_Select", "UnlockedAllLevels");
        Send("Level_Select", "RewardComplete");
        Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked", 1));
        // After unlocking all, a reward produces no output at all. The saved 10 must still open
        // all ten buttons on the next menu load.
        Assert.Equal("", output.ToString());
        GameManager.MenuScreen = "LevelSelect";
        Open("1-Menu");
        Assert.Equal(10, Unlocked());
    }

    [Fact]
    public void Escape_opens_the_exit_dialog_once_exitclose_resumes_and_Quit_quits()
    {
        Load(11);
        var output = Out();
        Key(KeyCode.Escape);
        Assert.True(On("Exit_Panel"));
        Assert.Equal(0, Time.timeScale);
        // A second Escape and a Quit while the dialog is already open must not add a second
        // interstitial log line.
        Key(KeyCode.Escape);
        Send("Menu", "Quit");
        Assert.True(On("Exit_Panel"));
        Assert.Single(output.ToString().Split(Environment.NewLine), l => l == "ConsoliAds ShowInterstitial 7");
        Send("Exit_Canvas", "exitclose");
        // exitclose closes the dialog and sets timeScale back to 1. A later Quit reopens it, and
        // the dialog's own Quit ends the application.
        Assert.False(On("Exit_Panel"));
        Assert.Equal(1, Time.timeScale);
        Send("Menu", "Quit");
        Assert.True(On("Exit_Panel"));
        Send("Exit_Canvas", "Quit");
        Assert.True(Host.Quitted);
    }

    [Fact]
    public void Exit_object_survives_scene_loads_and_only_one_stays()
    {
        Load(11);
        Send("Menu", "LevelLoader", 1);
        Wait(0.06f);
        Assert.Equal("Level_1", Scene);
        // Exactly one Exit_Canvas must exist after moving into a level and again after returning
        // to the menu.
        Assert.Single(Host.Objects, o => o.name == "Exit_Canvas");
        Send("UI", "Btn_MainMenu");
        Wait(0.1f);
        Assert.Equal("1-Menu", Scene);
        Assert.Single(Host.Objects, o => o.name == "Exit_Canvas");
    }

    [Fact]
    public void Other_panel_set_tweens_to_level_select_and_back_and_shows_the_level_name()
    {
        Load(11);
        Send("Alt_Canvas", "BtnPlay");
        // BtnPlay turns the fade on and hides play at once. The level select replaces the main
        // menu within 2 s, and Back reverses this within 1 s.
        Assert.True(On("Alt_Fade") && !On("Alt_Btn_Play"));
        Wait(2);
        Assert.True(On("Alt_Level_Select") && !On("Alt_Main_Menu"));
        Send("Alt_Canvas", "BtnBack");
        Assert.True(On("Alt_Main_Menu"));
        Wait(1);
        Assert.True(On("Alt_Btn_Play") && !On("Alt_Fade"));
        // LevelLoader with a name writes that name into the level name text. The game screen
        // appears 1 s later.
        Send("Alt_Canvas", "LevelLoader", "Cell Block");
        Assert.Equal("Cell Block", Txt("Alt_Level_Name"));
        Wait(1);
        Assert.True(On("Alt_Game_Screen"));
    }
}
