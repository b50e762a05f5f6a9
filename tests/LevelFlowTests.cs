using EVP;
using UnityEngine;
using Xunit;

/// <summary>Jobs 8 to 16: a level from its start to its end, and the brothers' controls.</summary>
public class LevelFlowTests : Play
{
    [Fact]
    public void Restart_reloads_the_level_with_no_kills_counted_and_standing()
    {
        Level();
        Send("UI", "Crouch_Toggle");
        Send("Guard_2", "EnemyDead");
        var before = O("GameManager");
        Send("UI", "Btn_Restart");
        Assert.True(On("Level_Load"));
        Wait(0.04f);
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
        C<Rigidbody>("Car").velocity = new Vector3(0, 0, 5);
        Wait(0.02f);
        Assert.False(On("Btn_Exit_Car"));
        C<Rigidbody>("Car").velocity = new Vector3(0, 0, 0);
        Wait(0.02f);
        Send("UI", "CarToTop");
        Wait(2.1f);
        Assert.True(On("Big_Brother") && On("TopDown_Controls"));
        Assert.Null(O("Big_Brother").transform.parent);
        Assert.True(C<Rigidbody>("Car").isKinematic);
    }
}
