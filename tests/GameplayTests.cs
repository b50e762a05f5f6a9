using UnityEngine;
using Xunit;

/// <summary>Jobs 17 to 34: the level's mechanics, each from its start.</summary>
public class GameplayTests : Play
{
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
}
