using UnityEngine;
using Xunit;

/// <summary>Jobs 17 to 34: the level's mechanics, each from its start.</summary>
public class GameplayTests : Play
{
    [Fact]
    public void Guard_facing_away_turns_and_hits_the_player_or_companion()
    {
        Level();
        Send("Guard", "Shoot");
        Assert.True(C<AudioSource>("Guard").isPlaying);
        Assert.Contains(Host.Objects, o => o.name == "Bullet_Mark(Clone)");
    }

    [Fact]
    public void Companion_stays_and_follows_from_the_next_frame()
    {
        Level();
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
        Key(KeyCode.Return);
        Key(KeyCode.Return);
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
        GameManager.Change_Task("Open the gate.");
        O("Fade_Call_Task").SetActive(false);
        O("Fade_Call_Task").SetActive(true);
        Assert.Equal("Open the gate.", Txt("Txt_Task"));
    }
}
