/*
 * Follows a level from its start to its end: the opening story and its typed dialogue, pause and
 * resume, win and loss handling with saved progress in PlayerPrefs under "LevelsUnlocked", the
 * level-end buttons, restart, entering and leaving the car, and the two brothers' switch, health
 * bars, run and crouch. Most tests begin with Level(). Tests that need the start sequence or a
 * chosen saved state begin with Load, then set PlayerPrefs and Open a scene.
 */
using EVP;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 8 to 16: a level from its start to its end, and the brothers' controls.</summary>
public class LevelFlowTests : Play
{
    [Fact]
    public void Level_start_shows_the_brothers_and_task_then_the_story_types_out_into_the_HUD_from_its_first_line_each_time()
    {
        Load(1);
        // Level 1 starts as Big_Brother with Small_Brother as the companion, and the health bars
        // match that pairing.
        Assert.True(On("Big_Brother") && !On("Small_Brother") && On("Companion_Small_Brother") && !On("Companion_Big_Brother"));
        Assert.True(On("Tony_Health_Bar") && !On("Jhony_Health_Bar") && On("Companion_Jhony_Health_Bar") && !On("Companion_Tony_Health_Bar"));
        Assert.Equal("Get out of the cell.", Txt("Txt_Task"));
        Assert.Equal("Chapter 1", Txt("Txt_Chapter"));
        Wait(1);
        Assert.True(On("Level_Start"));
        // After 1 s the start panel is up and the fade image sits at half alpha, to 2 decimals.
        Assert.Equal(0.5f, C<Image>("Fade").canvasRenderer.GetAlpha(), 2);
        Send("UI", "Btn_LevelStart");
        Wait(1);
        Assert.True(On("Dialogues") && !On("Level_Start"));
        Wait(1);
        Assert.Equal(1f, C<Image>("Dialogues").canvasRenderer.GetAlpha());
        Assert.True(On("Instructions"));
        Wait(2);
        Assert.Equal("Tony: One guard at the door.", Txt("Txt_Story"));
        Assert.True(On("Btn_Next"));
        // Btn_Next is sent to the Instructions object to advance the story by one line. Return
        // then closes the dialogue and brings up the HUD.
        Send("Instructions", "Btn_Next");
        Wait(1);
        Assert.Equal("Jhony: Stay low.", Txt("Txt_Story"));
        Key(KeyCode.Return);
        Assert.True(On("HUD") && !On("Dialogues") && !On("Instructions"));
        // A new story is assigned and Dialogues is re-activated. The first line must type out
        // again, so each activation restarts from line one.
        C<GameManager>("GameManager").Story = new[] { "Tony: Now the yard." };
        O("Dialogues").SetActive(true);
        Wait(2.1f);
        Assert.Equal("Tony: Now the yard.", Txt("Txt_Story"));
    }

    [Fact]
    public void Story_with_WinTrigger_wins_after_its_last_line()
    {
        Load(1);
        C<Instructions>("Instructions").WinTrigger = true;
        Wait(1.1f);
        // The Return presses skip through the start panel and both story lines. Because WinTrigger
        // is set, the last line must lead to the win panel with the instructions still shown and
        // no HUD.
        Key(KeyCode.Return);
        Wait(2.1f);
        Key(KeyCode.Return);
        Key(KeyCode.Return);
        Wait(2.1f);
        Assert.True(On("Level_Complete") && On("Instructions") && !On("HUD"));
    }

    [Fact]
    public void Pause_stops_time_and_Resume_brings_the_HUD_back()
    {
        Level();
        Send("UI", "Btn_Pause");
        // Pausing sets timeScale to 0. Resume sets it back to 1 at once, and the HUD returns after
        // 1 s.
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("Level_Pause") && !On("HUD") && !On("Btn_Pause"));
        Send("UI", "Btn_Resume");
        Assert.Equal(1, Time.timeScale);
        Wait(1);
        Assert.True(On("HUD") && On("Btn_Pause") && !On("Level_Pause"));
    }

    [Fact]
    public void Win_on_the_furthest_level_saves_progress_and_shows_the_complete_panel()
    {
        Level();
        var output = Out();
        Enter("Zone_Win");
        Wait(2.1f);
        Assert.True(On("Level_Complete"));
        // With no saved value, the default 1 stands for Level 1 as the furthest level. Winning it
        // must store 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked", 1));
        Assert.Contains("ConsoliAds ShowInterstitial 4", output.ToString());
    }

    [Fact]
    public void Win_on_an_earlier_level_keeps_progress()
    {
        Load(0);
        // Progress is saved as 3 before Level_1 opens, so a win there must not lower it.
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        Open("Level_1");
        Enter("Zone_Win");
        Wait(2.1f);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked", 1));
    }

    [Fact]
    public void Win_on_build_index_10_shows_the_last_panel_and_stores_no_level_11()
    {
        Load(0);
        PlayerPrefs.SetInt("LevelsUnlocked", 10);
        Open("Level_10");
        Enter("Zone_Win");
        Wait(2.1f);
        // At build index 10 the win must show Last_Panel instead of Level_Complete. The saved
        // progress must stay 10 rather than become 11.
        Assert.True(On("Last_Panel") && !On("Level_Complete"));
        Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked", 1));
    }

    [Fact]
    public void Loss_shows_its_cause_on_the_fail_panel()
    {
        Level();
        Enter("Zone_Lose");
        Wait(2.1f);
        Assert.True(On("Level_Fail"));
        Assert.Equal("You were roaming in irrelevant places.", Txt("Txt_Level_Failed"));
    }

    [Theory]
    [InlineData("Btn_Next", "Level_Select")]
    [InlineData("Btn_LevelSelect", "Level_Select")]
    [InlineData("Btn_MainMenu", "Loading_Panel")]
    public void Level_buttons_open_the_menu_on_the_asked_panel_with_time_running(string button, string panel)
    {
        Level();
        // Pausing first sets timeScale to 0. The final assertion then shows that the button sets
        // time running again before the menu loads.
        Send("UI", "Btn_Pause");
        Send("UI", button);
        Assert.True(On("Level_Load"));
        // Two 0.02 s steps are enough for the menu to load and show the panel that was asked for.
        Wait(0.04f);
        Assert.True(On(panel));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Restart_reloads_the_level_with_no_kills_counted_and_standing()
    {
        Level();
        // The player crouches and one kill is made before the restart. The reload must not carry
        // either over.
        Send("UI", "Crouch_Toggle");
        Send("Guard_2", "EnemyDead");
        var before = O("GameManager");
        Send("UI", "Btn_Restart");
        Assert.True(On("Level_Load"));
        Wait(0.04f);
        // NotSame on GameManager shows the scene objects were rebuilt rather than reused.
        Assert.NotSame(before, O("GameManager"));
        Assert.False(GameManager.IsCrouch);
        Send("Guard_2", "EnemyDead");
        Send("Guard", "EnemyDead");
        Assert.True(On("Fade_Call_Task"));
    }

    [Fact]
    public void Car_is_entered_at_its_gate_and_left_at_rest_beside_it()
    {
        Level();
        Host.Contact("OnCollisionEnter", O("Car_Gate"), O("Big_Brother"));
        Assert.True(On("Btn_Enter_Car"));
        Send("UI", "TopToCar");
        Wait(2.1f);
        Assert.False(On("Big_Brother"));
        Assert.Same(O("Car_Gate").transform, O("Big_Brother").transform.parent);
        Assert.True(C<VehicleStandardInput>("Car").enabled);
        Assert.Same(O("Camera_Target").transform, C<VehicleCameraController>("Car_Camera").target);
        Assert.True(On("Car_Controls") && On("Btn_Exit_Car") && !On("TopDown_Controls"));
        // Any speed (5 here) hides the exit button. It comes back only with the car at rest, so
        // CarToTop is sent after the velocity is zeroed.
        C<Rigidbody>("Car").velocity = new Vector3(0, 0, 5);
        Wait(0.02f);
        Assert.False(On("Btn_Exit_Car"));
        C<Rigidbody>("Car").velocity = new Vector3(0, 0, 0);
        Wait(0.02f);
        Send("UI", "CarToTop");
        Wait(2.1f);
        Assert.True(On("Big_Brother") && On("TopDown_Controls"));
        Assert.Null(O("Big_Brother").transform.parent);
        // After leaving, the player is unparented and back on foot, and the car's rigidbody is set
        // kinematic.
        Assert.True(C<Rigidbody>("Car").isKinematic);
    }

    [Fact]
    public void Switch_plays_the_other_brother_and_hands_health_over()
    {
        Level();
        // Health 60 and 30 on a 120 scale, which the fills confirm: 60/120 = 0.5 for the companion
        // bar and 30/120 = 0.25 for the new player's bar.
        C<vTopDownController>("Big_Brother").currentHealth = 60;
        C<v_AICompanion>("Companion_Small_Brother").currentHealth = 30;
        // Switching swaps the players and their health: the old player's health goes to the new
        // companion, and the old companion's health goes to the new player.
        Send("UI", "ChangeCharacter");
        Wait(1);
        Assert.True(On("Small_Brother") && !On("Big_Brother") && On("Companion_Big_Brother") && !On("Companion_Small_Brother"));
        Assert.True(On("Jhony_Health_Bar") && !On("Tony_Health_Bar") && On("Companion_Tony_Health_Bar"));
        Assert.Equal(60, C<v_AICompanion>("Companion_Big_Brother").currentHealth);
        Assert.Equal(0.5f, Fill("Companion_Tony_Health_Fill"));
        Assert.Equal(30, C<vTopDownController>("Small_Brother").currentHealth);
        Assert.Equal(0.25f, Fill("Jhony_Health_Fill"));
    }

    [Fact]
    public void Player_reference_forces_a_brother_and_positions_offset_moves_him()
    {
        Level();
        // This zone forces Small_Brother as the current player. The fade zone then moves whichever
        // brother entered it to Spawn_Point.
        Enter("Zone_Brother");
        Assert.Same(O("Small_Brother"), GameManager.Current_Player);
        Assert.True(On("Small_Brother") && !On("Big_Brother"));
        Enter("Zone_Fade", "Small_Brother");
        Wait(2);
        Assert.Equal(O("Spawn_Point").transform.position, O("Small_Brother").transform.position);
    }

    [Fact]
    public void Health_bars_fill_by_current_over_total()
    {
        Load(1);
        // Both bars fill as current over total: 30/120 = 0.25 and 60/120 = 0.5.
        GameManager.UpdateHealthBar(30, 120);
        GameManager.UpdateCompanionHealthBar(60, 120);
        Assert.Equal(0.25f, Fill("Tony_Health_Fill"));
        Assert.Equal(0.5f, Fill("Companion_Jhony_Health_Fill"));
    }

    [Fact]
    public void Run_swaps_the_sprite_and_both_companions_speed()
    {
        Level();
        Send("UI", "Run_Toggle");
        // While running, the button sprite reads "Walk" and both companions patrol at 2.5.
        // Toggling back shows "Run" and a speed of 0.8.
        Assert.Equal("Walk", C<Image>("Btn_Run").sprite.name);
        Assert.Equal(2.5f, C<v_AICompanion>("Companion_Big_Brother").patrolSpeed);
        Assert.Equal(2.5f, C<v_AICompanion>("Companion_Small_Brother").patrolSpeed);
        Send("UI", "Run_Toggle");
        Assert.Equal("Run", C<Image>("Btn_Run").sprite.name);
        Assert.Equal(0.8f, C<v_AICompanion>("Companion_Small_Brother").patrolSpeed);
    }

    [Fact]
    public void Crouch_swaps_the_sprite_and_only_as_Small_Brother_holds_the_Big_Brother_companion()
    {
        Level();
        Send("UI", "Crouch_Toggle");
        Assert.True(GameManager.IsCrouch);
        Assert.Equal("Crouch", C<Image>("Btn_Crouch").sprite.name);
        // As Big_Brother, crouching leaves the Big_Brother companion following. After the zone
        // makes Small_Brother the player, crouch sets that companion to Stay and standing sets it
        // back to Follow.
        Assert.Equal(v_AICompanion.CompanionState.Follow, C<v_AICompanion>("Companion_Big_Brother").companionState);
        Send("UI", "Crouch_Toggle");
        Assert.Equal("Stand", C<Image>("Btn_Crouch").sprite.name);
        Enter("Zone_Brother");
        Send("UI", "Crouch_Toggle");
        Assert.Equal(v_AICompanion.CompanionState.Stay, C<v_AICompanion>("Companion_Big_Brother").companionState);
        Send("UI", "Crouch_Toggle");
        Assert.Equal(v_AICompanion.CompanionState.Follow, C<v_AICompanion>("Companion_Big_Brother").companionState);
    }
}
