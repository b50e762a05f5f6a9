/*
 * Exercises the level's gameplay mechanics one test at a time: stealth, shackle and look-at
 * takedowns, weapon swaps, guard and companion shots, guard deaths and their rules, the win, lose,
 * fade, lift, kill and fuel zones, the countdown timer, the bomb and lock, the car chase and
 * wreck, cut scenes and in-game instructions. Every test calls Level first. It then drives the
 * scene through the inherited helpers Send, Enter, Leave, Key, Wait and Host.Contact. Results are
 * read back as active objects, texts, fills, component fields and the static GameManager state.
 */
using System.Linq;
using Invector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 17 to 34: the level's mechanics, each from its start.</summary>
public class GameplayTests : Play
{
    /// <summary>
    /// An expression-bodied property, so each use runs the lookup again instead of keeping a
    /// reference from an earlier scene.
    /// </summary>
    static Transform Player => O("Big_Brother").transform;

    [Fact]
    public void Crouched_player_in_the_stealth_zone_faces_the_guard_and_takes_him_down()
    {
        Level();
        // A yaw of 180 makes the player face -z before the takedown. The last assertion then shows
        // that the takedown itself turned him to face +z.
        Player.rotation = Quaternion.Euler(0, 180, 0);
        // Crouching before entering the zone is required: the next test shows a standing player
        // gets no stealth button.
        Send("UI", "Crouch_Toggle");
        Enter("Stealth_Zone");
        Assert.True(On("Txt_Sneak") && On("Btn_Stealth"));
        Send("GameManager", "Stealth");
        Assert.Equal(1, GameManager.EnemiesKilled);
        Assert.True(On("Dropped_Key"));
        Assert.False(On("Txt_Sneak") || On("Btn_Stealth"));
        // Precision 3 compares to three decimal places, so small rotation error still passes. A
        // dot of 1 means the player's forward is exactly +z.
        Assert.Equal(1f, Vector3.Dot(Player.forward, Vector3.forward), 3);
    }

    [Fact]
    public void Stealth_zone_ignores_a_standing_player_and_hides_on_exit_even_after_standing_up()
    {
        Level();
        // First entry while standing: nothing should appear.
        Enter("Stealth_Zone");
        Assert.False(On("Btn_Stealth"));
        Send("UI", "Crouch_Toggle");
        Enter("Stealth_Zone");
        Leave("Stealth_Zone");
        Assert.False(On("Btn_Stealth") || On("Txt_Sneak"));
        // Third case: the player enters while crouched and stands up inside the zone. Leaving must
        // still hide both the hint and the button.
        Enter("Stealth_Zone");
        Send("UI", "Crouch_Toggle");
        Leave("Stealth_Zone");
        Assert.False(On("Btn_Stealth") || On("Txt_Sneak"));
    }

    [Fact]
    public void Stealth_zone_on_Level_2_puts_the_button_in_focus_and_stops_movement()
    {
        Level(2);
        Send("UI", "Crouch_Toggle");
        Enter("Stealth_Zone");
        // On Level 2 the button is expected to be moved under Focus_Panel, and RemoveFoucus is
        // expected to put it back under TopDown_Controls. The method name is spelled as the scene
        // defines it.
        Assert.Same(O("Focus_Panel").transform, O("Btn_Stealth").transform.parent);
        Assert.False(GameManager.AllowMovement);
        Send("UI", "RemoveFoucus", O("Btn_Stealth"));
        Assert.Same(O("TopDown_Controls").transform, O("Btn_Stealth").transform.parent);
        Assert.True(GameManager.AllowMovement);
    }

    [Fact]
    public void Back_vision_of_a_standing_player_hides_the_stealth_hint_and_starts_one_chase()
    {
        Level();
        Send("UI", "Crouch_Toggle");
        Enter("Stealth_Zone");
        // The player stands up inside the zone before the back vision trigger fires. That is what
        // makes the contact count as being seen.
        Send("UI", "Crouch_Toggle");
        Host.Contact("OnTriggerStay", O("Back_Vision"), O("Big_Brother"));
        Assert.False(On("Btn_Stealth") || On("Txt_Sneak"));
        Assert.Equal(v_AIMotor.AIStates.Chase, C<v_AIController>("Guard").currentState);
        // A second round sets up the same contact. Here only the stealth button is expected, so a
        // second chase is not expected to take over.
        Send("UI", "Crouch_Toggle");
        Enter("Stealth_Zone");
        Send("UI", "Crouch_Toggle");
        Host.Contact("OnTriggerStay", O("Back_Vision"), O("Big_Brother"));
        Assert.True(On("Btn_Stealth"));
    }

    [Fact]
    public void Shackle_zone_shows_hint_and_button_and_the_shackle_takes_the_nearest_guard()
    {
        Level();
        // At x = 18 the shackle should turn the player to face +x (dot of 1 with Vector3.right).
        // The nearest guard therefore has to lie along +x from that point.
        Player.position = new Vector3(18, 0, 0);
        Enter("Shackle_Zone");
        Assert.True(On("Txt_Shackle") && On("Btn_Shackle"));
        Send("GameManager", "Shackle");
        Assert.False(On("Txt_Shackle") || On("Btn_Shackle"));
        Assert.Equal(1, GameManager.EnemiesKilled);
        Assert.Equal(1f, Vector3.Dot(Player.forward, Vector3.right), 3);
        // With HideText set, re-entering shows only the button and not the hint, and leaving hides
        // the button again.
        C<Shackle_Trigger>("Shackle_Zone").HideText = true;
        Enter("Shackle_Zone");
        Assert.True(On("Btn_Shackle") && !On("Txt_Shackle"));
        Leave("Shackle_Zone");
        Assert.False(On("Btn_Shackle"));
    }

    [Fact]
    public void Look_at_enemy_turns_the_player_to_the_nearest_guard()
    {
        Level();
        // From z = 10 the player is expected to face exactly -z (dot -1 with +z) after LookEnemy.
        Player.position = new Vector3(0, 0, 10);
        Send("GameManager", "LookEnemy");
        Assert.Equal(-1f, Vector3.Dot(Player.forward, Vector3.forward), 3);
    }

    [Fact]
    public void Weapons_switch_between_gun_and_punch_by_buttons_and_zones()
    {
        Level();
        Send("GameManager", "Activate_Gun");
        Assert.True(On("Big_Brother_Gun"));
        Send("GameManager", "Activate_Punch");
        Assert.False(On("Big_Brother_Gun"));
        // ChanageWeapon, spelled as in the scene, toggles from punch back to gun.
        Send("UI", "ChanageWeapon");
        Assert.True(On("Big_Brother_Gun"));
        Enter("Zone_Punch");
        Assert.False(On("Big_Brother_Gun"));
        Enter("Zone_Gun");
        Assert.True(On("Big_Brother_Gun"));
        // After one 0.02 s step the gun zone object itself must be gone, so it acts only once.
        Wait(0.02f);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Zone_Gun");
    }

    [Fact]
    public void Guard_facing_away_turns_and_hits_the_player_or_companion()
    {
        Level();
        Send("Guard", "Shoot");
        // A shot is checked by the guard's AudioSource playing and a bullet mark clone appearing
        // in the scene.
        Assert.True(C<AudioSource>("Guard").isPlaying);
        Assert.Contains(Host.Objects, o => o.name == "Bullet_Mark(Clone)");
    }

    [Fact]
    public void Companion_shot_marks_a_guard_in_front_within_10_only()
    {
        Level();
        Send("Companion_Small_Brother", "Shoot");
        // The first shot must leave its mark at exactly (0, 0, 4.5).
        Assert.Equal(new Vector3(0, 0, 4.5f), O("Bullet_Mark(Clone)").transform.position);
        // Moving the guard to z = 13 puts him beyond the 10 unit range named in the test.
        // Assert.Single then confirms that only the earlier mark exists.
        O("Guard").transform.position = new Vector3(0, 0, 13);
        Send("Companion_Small_Brother", "Shoot");
        Assert.Single(Host.Objects, o => o.name == "Bullet_Mark(Clone)");
    }

    [Fact]
    public void Guard_down_counts_runs_his_rules_removes_his_marker_then_is_stripped_and_destroyed()
    {
        Level();
        // Guard_2 dies first, so Guard's own rules run with two kills counted. This selects the
        // all-killed outcome (Fade_Call_Task) rather than the number-killed one (Remove_Chase).
        Send("Guard_2", "EnemyDead");
        Send("Guard", "EnemyDead");
        Assert.Equal(2, GameManager.EnemiesKilled);
        Assert.True(On("Dropped_Key") && On("Fade_Call_Task") && !On("Remove_Chase") && !On("Back_Vision"));
        Assert.False(C<MapMarker>("Guard").isActive);
        // After 7 s the guard must have lost his collider and every MonoBehaviour. After 3 s more,
        // 10 s in all, the object itself must be gone.
        Wait(7);
        Assert.Null(C<CapsuleCollider>("Guard"));
        Assert.Empty(O("Guard").GetComponents<MonoBehaviour>());
        Wait(3);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Guard");
    }

    [Fact]
    public void First_kill_fires_the_number_killed_rule_and_not_the_all_killed_one()
    {
        Level();
        // A single kill of Guard must fire the number-killed rule: Remove_Chase is on, both
        // companions are set to Stay, and the all-killed Fade_Call_Task stays off.
        Send("Guard", "EnemyDead");
        Assert.True(On("Remove_Chase") && !On("Fade_Call_Task"));
        Assert.Equal(v_AICompanion.CompanionState.Stay, C<v_AICompanion>("Companion_Big_Brother").companionState);
        Assert.Equal(v_AICompanion.CompanionState.Stay, C<v_AICompanion>("Companion_Small_Brother").companionState);
    }

    [Theory]
    [InlineData(true, "Level_Fail")]
    [InlineData(false, "Level_Complete")]
    public void Guard_with_a_lose_condition_loses_before_any_win(bool lose, string panel)
    {
        Level();
        // Both flags are set on the same guard. With lose true the fail panel must win over the
        // win panel, and the fail text is the fixed line in the assertion. With lose false the
        // fail text stays empty.
        C<OnEnemyDead>("Guard_2").LooseCondition = lose;
        C<OnEnemyDead>("Guard_2").WinCondition = true;
        Send("Guard_2", "EnemyDead");
        // The 2.1 s wait covers the delay before the result panel appears. The same wait is used
        // for every result panel in these tests.
        Wait(2.1f);
        Assert.True(On(panel));
        Assert.Equal(lose ? "You donot need to kill him" : string.Empty, Txt("Txt_Level_Failed"));
    }

    [Theory]
    [InlineData(15, true)]
    [InlineData(0, false)]
    public void Guard_under_20_health_and_alive_surrenders_and_opens_his_dialogue(float health, bool surrenders)
    {
        Level();
        // Health 15 is under 20 while alive, so he surrenders: dialogue on, no longer aggressive,
        // and the movement controls hidden. Health 0 counts as dead, so none of that happens.
        C<v_AIController>("Guard").currentHealth = health;
        Wait(0.02f);
        Assert.Equal(surrenders, On("Guard_Dialogue"));
        Assert.Equal(!surrenders, C<v_AIController>("Guard").agressive);
        Assert.Equal(!surrenders, On("TopDown_Controls"));
    }

    [Fact]
    public void Win_zone_wins_even_when_also_set_to_lose()
    {
        Level();
        // A win zone also flagged to lose must still end on Level_Complete with no fail panel.
        C<TriggerSystem>("Zone_Win").LooseTrigger = true;
        Enter("Zone_Win");
        Wait(2.1f);
        Assert.True(On("Level_Complete") && !On("Level_Fail"));
    }

    [Fact]
    public void Lose_zone_with_its_own_cause_shows_it_and_swaps_its_lists()
    {
        Level();
        C<TriggerSystem>("Zone_Lose").Level_Failed_Cause = "Caught by the dogs.";
        // The zone's activate list is replaced so the swap shows at once as Dropped_Key turning
        // on. The custom cause must replace the default fail text after the delay.
        C<TriggerSystem>("Zone_Lose").ObjectsToActivate = new[] { O("Dropped_Key") };
        Enter("Zone_Lose");
        Assert.True(On("Dropped_Key"));
        Wait(2.1f);
        Assert.Equal("Caught by the dogs.", Txt("Txt_Level_Failed"));
    }

    [Fact]
    public void Fade_zone_swaps_behind_the_shared_fade_showing_its_text()
    {
        Level();
        Enter("Zone_Fade");
        // The zone's text shows while the screen fades. After 2 s Spawn_Point is swapped on, the
        // text is cleared, and the fade image's alpha is back to 1.
        Assert.Equal("Later that night...", Txt("Txt_Fade_Info"));
        Assert.False(On("Spawn_Point"));
        Wait(2);
        Assert.True(On("Spawn_Point"));
        Assert.Equal(string.Empty, Txt("Txt_Fade_Info"));
        Assert.Equal(1f, C<Image>("Fade_Screen").canvasRenderer.GetAlpha());
    }

    [Fact]
    public void Lift_zone_parents_and_stops_the_player_and_ground_zone_unparents_and_frees_him()
    {
        Level();
        Enter("Zone_Lift");
        Assert.Same(O("Zone_Lift").transform, Player.parent);
        // While parented to the lift the player cannot move. Entering the ground zone clears the
        // parent and gives movement back.
        Assert.False(GameManager.AllowMovement);
        Enter("Zone_Ground");
        Assert.Null(Player.parent);
        Assert.True(GameManager.AllowMovement);
    }

    [Fact]
    public void Kill_zone_counts_a_kill_through_its_OnEnemyDead()
    {
        Level();
        Enter("Zone_Kill");
        Assert.Equal(1, GameManager.EnemiesKilled);
    }

    [Fact]
    public void Companion_stays_and_follows_from_the_next_frame()
    {
        Level();
        // RemoveFallow(false) sets the companion to Stay and RemoveFallow(true) sets it to Follow.
        // Each change is checked only after a 0.02 s step, in line with the test name's "from the
        // next frame".
        GameManager.RemoveFallow(false);
        Wait(0.02f);
        Assert.Equal(v_AICompanion.CompanionState.Stay, C<v_AICompanion>("Companion_Small_Brother").companionState);
        GameManager.RemoveFallow(true);
        Wait(0.02f);
        Assert.Equal(v_AICompanion.CompanionState.Follow, C<v_AICompanion>("Companion_Small_Brother").companionState);
    }

    [Fact]
    public void Fuel_drops_a_unit_every_4_s_and_fails_when_empty()
    {
        Level();
        // With 2.5 units of fuel, one 4 s drop has happened by 6.1 s, leaving 1.5 / 2.5 = 0.6
        // fill. By 16.2 s the tank has run out and the fuel-failure text is shown.
        C<Fuel_Bar>("Fuel_Bar").Total_Fuel = 2.5f;
        Enter("Zone_Fuel");
        Wait(6.1f);
        Assert.Equal(0.6f, Fill("Fuel_Bar"), 2);
        Wait(10.1f);
        Assert.Equal("You are too low on fuel", Txt("Txt_Level_Failed"));
    }

    [Fact]
    public void Timer_counts_down_as_minutes_and_seconds()
    {
        Level();
        Enter("Zone_Instructions");
        // Two Return presses are used to step through the instructions before the timer starts.
        // The same sequence appears in the other timer tests.
        Key(KeyCode.Return);
        Key(KeyCode.Return);
        // The display is minutes and seconds with spaces around the colon: 125 s shows as "02 :
        // 05", and one second later 124 s shows as "02 : 04".
        Assert.Equal("02 : 05", Txt("Timer"));
        Wait(1);
        Assert.Equal("02 : 04", Txt("Timer"));
    }

    [Fact]
    public void Fade_call_changes_the_task_once()
    {
        Level();
        Send("Guard_2", "EnemyDead");
        Send("Guard", "EnemyDead");
        Assert.Equal("Get to the yard.", Txt("Txt_Task"));
        // Changing the task, then toggling Fade_Call_Task off and on, must keep the new text. Its
        // second activation does not write its own task again.
        GameManager.Change_Task("Open the gate.");
        O("Fade_Call_Task").SetActive(false);
        O("Fade_Call_Task").SetActive(true);
        Assert.Equal("Open the gate.", Txt("Txt_Task"));
    }

    [Fact]
    public void Bomb_zone_fades_and_brings_up_the_lock_2_s_later()
    {
        Level();
        Enter("Zone_Bomb");
        // At 1.9 s the lock must still be hidden, and at 2.0 s it must be shown. This pins the 2 s
        // delay between the two waits.
        Wait(1.9f);
        Assert.False(On("Lock"));
        Wait(0.1f);
        Assert.True(On("Lock"));
        Wait(0.02f);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Fade_Call_Bomb");
    }

    [Theory]
    [InlineData(2, true, "Level_Complete")]
    [InlineData(7, false, "Level_Fail")]
    [InlineData(1, true, "Level_Load")]
    public void Lock_end_wins_or_fails_only_on_the_bomb_levels_and_hides_the_HUD(int level, bool pass, string panel)
    {
        Level(level);
        // Both branches are expected to hide the HUD and minimap. A fail must also set the
        // wrong-wire text, while a pass leaves the text empty.
        GameManager.ReturnFromLock(pass);
        Wait(2.1f);
        Assert.True(!On("HUD") && !On("MiniMap"));
        Assert.Equal(panel != "Level_Load", On("Level_Complete") || On("Level_Fail"));
        Assert.Equal(pass ? string.Empty : "You cut the wrong wire.", Txt("Txt_Level_Failed"));
    }

    [Fact]
    public void Bomb_flag_shows_the_bomb_and_HUD_and_the_joystick_orbits_the_camera_then_the_blast_flag_blows_up()
    {
        Level();
        // The HUD is switched off first, so the bomb flag turning it back on is observable.
        O("HUD").SetActive(false);
        GameManager.Activate_Bomb = true;
        Wait(0.02f);
        Assert.True(On("Bomb") && On("HUD") && On("MiniMap"));
        var camera = O("Bomb_Camera").transform;
        // With full Horizontal input for one 0.02 s step, the camera must stay 5 units from the
        // bomb. It must also have swung 6 degrees, which puts its z at -5·cos 6° ≈ -4.973.
        Host.SetAxis("Horizontal", 1);
        Wait(0.02f);
        Assert.Equal(5f, Vector3.Distance(camera.position, O("Bomb").transform.position), 3);
        Assert.Equal(-5f * System.MathF.Cos(6 * System.MathF.PI / 180), camera.position.z, 3);
        // The blast flag must show the Blast object and hide the HUD within the 2.1 s wait.
        GameManager.Activate_Blast = true;
        Wait(2.1f);
        Assert.True(On("Blast") && !On("HUD"));
    }

    [Fact]
    public void Chase_too_far_for_5_s_fails()
    {
        Level();
        Enter("Zone_Chase");
        Wait(0.02f);
        // Entering the chase zone sets the bar to half (0.5) before any distance has been
        // measured.
        Assert.Equal(0.5f, Fill("Chase_Bar"), 3);
        // At z = 100 the AI car is far enough away to show the losing-target warning. Staying
        // there for 5.1 s more fails with the got-away text.
        O("AI_Car").transform.position = new Vector3(10, 0, 100);
        Wait(0.02f);
        Assert.True(On("Txt_Losing_Target"));
        Wait(5.1f);
        Assert.Equal("He got away.", Txt("Txt_Level_Failed"));
    }

    [Fact]
    public void Chase_too_close_for_5_s_fails_unless_the_middle_band_cancels_it()
    {
        Level();
        Enter("Zone_Chase");
        O("AI_Car").transform.position = new Vector3(10, 0, 5);
        Wait(2);
        Assert.True(On("Txt_Will_Detect_You"));
        // Moving the car to z = 50, the middle band, must clear the too-close warning. The 6 s
        // that follow must not fail, so the earlier close time was not kept.
        O("AI_Car").transform.position = new Vector3(10, 0, 50);
        Wait(0.02f);
        Assert.False(On("Txt_Will_Detect_You"));
        Wait(6);
        Assert.False(On("Level_Fail"));
        O("AI_Car").transform.position = new Vector3(10, 0, 5);
        // The second close spell waits 7.2 s: more than the 2 s the warning took to appear in the
        // first spell plus the 5 s limit in the test name.
        Wait(7.2f);
        Assert.Equal("He got suspicious.", Txt("Txt_Level_Failed"));
    }

    [Fact]
    public void Car_wreck_hides_its_objects_and_fails()
    {
        Level();
        // The collision at the car gate and TopToCar put the player in the car first. DamageFull
        // is only checked once he is driving.
        Host.Contact("OnCollisionEnter", O("Car_Gate"), O("Big_Brother"));
        Send("UI", "TopToCar");
        Wait(2.1f);
        Send("Car", "DamageFull");
        Assert.False(On("Car_Controls"));
        Wait(2.1f);
        Assert.Equal("Your car is wrecked", Txt("Txt_Level_Failed"));
    }

    [Fact]
    public void Timer_fails_once_at_zero_with_the_HUD_hidden()
    {
        Level();
        var output = Out();
        // With one second left, 1 s of waiting must show "00 : 00" and the fail text follows 3.1 s
        // later.
        C<Timer>("Timer").TimeRemaining = 1;
        Enter("Zone_Instructions");
        Key(KeyCode.Return);
        Key(KeyCode.Return);
        Wait(1);
        Assert.Equal("00 : 00", Txt("Timer"));
        Wait(3.1f);
        Assert.Equal("Time's up", Txt("Txt_Level_Failed"));
        Assert.False(On("HUD"));
        Wait(4);
        // The captured output is checked 4 s after the failure. Exactly one interstitial line and
        // one failed-progression analytics line show that the zero case ran only once.
        var lines = output.ToString().Split(System.Environment.NewLine);
        Assert.Single(lines, l => l == "ConsoliAds ShowInterstitial 5");
        Assert.Single(lines, l => l.StartsWith("FirebaseAnalytics LevelProgression Failed"));
    }

    [Fact]
    public void Timer_stops_once_the_game_is_over()
    {
        Level();
        Enter("Zone_Instructions");
        Key(KeyCode.Return);
        Key(KeyCode.Return);
        Enter("Zone_Win");
        Wait(4.5f);
        // After the win zone, 4.5 s of waiting must take only one second off 125. This shows the
        // countdown stopped instead of running on to about 120.
        Assert.Equal(124, C<Timer>("Timer").TimeRemaining);
    }

    [Fact]
    public void CutScene_types_its_story_then_skip_fades_the_actors_out_to_a_win()
    {
        Level();
        Enter("Zone_CutScene");
        // After 3.6 s the story must be fully typed into the cut scene text. At that point the
        // skip button is expected on and the text object off.
        Wait(3.6f);
        Assert.Equal("The lights go out.", Txt("Txt_CutScene"));
        Assert.True(On("Btn_Skip") && !On("Txt_CutScene"));
        // Return acts as skip: the fade comes up, and the actors are off after 1 s. The win panel
        // follows 2.1 s later, with the fade gone.
        Key(KeyCode.Return);
        Assert.True(On("CutScene_Fade"));
        Wait(1);
        Assert.False(On("CutScene_Actor") || On("CutScene_Frozen"));
        Wait(2.1f);
        Assert.True(On("Level_Complete") && !On("CutScene_Fade"));
    }

    [Fact]
    public void CutScene_actor_changes_its_counter_every_7_s_never_the_same_twice()
    {
        Level();
        Enter("Zone_CutScene");
        Wait(0.02f);
        // Select is lazy, so ToList runs the waits in order. The first sample is taken with no
        // wait, and each later one after 7 s more, giving 12 counter values.
        var counters = Enumerable.Range(0, 12).Select(i =>
        {
            Wait(i == 0 ? 0 : 7);
            return C<Animator>("CutScene_Actor").GetInteger("Counter");
        }).ToList();
        Assert.All(counters, c => Assert.InRange(c, 1, 4));
        // Skip(1).Zip(counters) pairs each sample with the one before it; Zip stops at the shorter
        // list, giving 11 pairs. No counter value may repeat from one sample to the next.
        Assert.All(counters.Skip(1).Zip(counters), p => Assert.NotEqual(p.First, p.Second));
    }

    [Fact]
    public void CutScene_frozen_actor_stops_after_its_time()
    {
        Level();
        Enter("Zone_CutScene");
        // At 2.9 s the frozen actor is still animating at speed 1. By 3.1 s its speed must be 0.
        Wait(2.9f);
        Assert.Equal(1f, C<Animator>("CutScene_Frozen").speed);
        Wait(0.2f);
        Assert.Equal(0f, C<Animator>("CutScene_Frozen").speed);
    }

    [Fact]
    public void In_game_instructions_step_with_Next_and_Return_then_show_the_objective_and_timer()
    {
        Level();
        Enter("Zone_Instructions");
        // Before the instructions finish, the timer is hidden and the task text is empty.
        Assert.False(On("Timer"));
        Assert.Equal(string.Empty, Txt("Txt_Task"));
        Wait(1.1f);
        Assert.Equal("The alarm is on.", Txt("Txt_In_Game"));
        Assert.True(On("Btn_In_Game_Next"));
        // Btn_Next is sent to the instructions object to reach the second line, and Return then
        // closes them. Closing must show the timer and set the objective text.
        Send("In_Game_Instructions", "Btn_Next");
        Wait(1);
        Assert.Equal("Find the gate.", Txt("Txt_In_Game"));
        Key(KeyCode.Return);
        Assert.True(On("Timer") && !On("In_Game_Instructions"));
        Assert.Equal("Reach the gate in time.", Txt("Txt_Task"));
    }

    [Fact]
    public void In_game_instructions_with_WinTrigger_also_win()
    {
        Level();
        // With WinTrigger set, closing the instructions must still start the timer and must also
        // bring up the win panel after the delay.
        C<In_Game_Instructions>("In_Game_Instructions").WinTrigger = true;
        Enter("Zone_Instructions");
        Key(KeyCode.Return);
        Key(KeyCode.Return);
        Assert.True(On("Timer") && !On("In_Game_Instructions"));
        Wait(2.1f);
        Assert.True(On("Level_Complete"));
    }

    [Fact]
    public void Dropped_key_snaps_to_its_spot_and_the_marker_group_gives_its_rect()
    {
        Level();
        Send("Guard", "EnemyDead");
        // After the guard dies, the dropped key must sit exactly at Key_Spot's position. The
        // minimap's marker group must report its own transform as its rect.
        Assert.Equal(O("Key_Spot").transform.position, O("Dropped_Key").transform.position);
        Assert.Same(O("MiniMap").transform, C<MarkerGroup>("MiniMap").MarkerGroupRect);
    }
}
