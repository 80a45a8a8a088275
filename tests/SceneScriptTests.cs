/*
 * Checks per-object scripts in scene 1 through the Game helper. It covers AI cars hidden by
 * distance from the pickup, projector and arrow placement and animation, glow scrolling, AI wheel
 * spin, interior glass swaps and trigger-driven crowd audio. Commands written as object.method
 * invoke that method on the named object, and some pass another object's name as the argument.
 */
using UnityEngine;
using Xunit;
using static Game;

public class SceneScriptTests
{
    static Vector3 position(string name)
    {
        return Get(name).transform.position;
    }

    [Fact]
    public void AICarsFarFromThePlayerAreHiddenEachSecondFrom4Seconds()
    {
        // Nothing is hidden before 4 s. Just after 4 s, cars 3 and 4, far from the pickup, are
        // hidden while cars 1 and 2 stay shown.
        Start(1, "wait 3.9");
        Assert.True(Shown("AI Car 1") && Shown("AI Car 3"));
        Play("wait 0.2");
        Assert.True(Shown("AI Car 1") && Shown("AI Car 2") && !Shown("AI Car 3") && !Shown("AI Car 4"));

        // Moving the pickup elsewhere changes which cars count as near, and the check one second
        // later shows car 3 and hides car 1.
        Get("Pickup").transform.position = new Vector3(900f, 0f, 850f);
        Play("wait 1");
        Assert.True(Shown("AI Car 3") && !Shown("AI Car 1"));
    }

    [Fact]
    public void TheObjectiveProjectorTakesItsObjectivesXAndZ()
    {
        // Only x and z come from the objective, while y stays at 40.
        Start(1);
        Assert.Equal(new Vector3(250f, 40f, 75f), position("Objective Projector"));
    }

    [Fact]
    public void ArrowsPlayUpDownAtAQuarterSpeed()
    {
        // Both arrows have UpDownAnim enabled at a speed of 0.25.
        Start(1);
        foreach (string arrow in new[] { "Objective Arrow", "Parking Arrow" })
        {
            AnimationState state = Get(arrow).GetComponent<Animation>()["UpDownAnim"];
            Assert.True(state.enabled);
            Assert.Equal(0.25f, state.speed);
        }
    }

    [Fact]
    public void ThePlayerProjectorHoldsItsHeightAndFollowsXAndZ()
    {
        // The projector keeps y at 350 and copies the pickup's x and z. Its yaw is the pickup's
        // yaw plus 90, so a pickup yaw of 30 gives 120.
        Start(1, "Player Projector.followPlayer Pickup");
        Assert.Equal(new Vector3(30f, 350f, 0f), position("Player Projector"));
        Assert.Equal(90f, Get("Player Projector").transform.eulerAngles.y);

        Get("Pickup").transform.position = new Vector3(50f, 5f, 10f);
        Get("Pickup").transform.eulerAngles = new Vector3(0f, 30f, 0f);
        Play("wait 0.2");
        Assert.Equal(new Vector3(50f, 350f, 10f), position("Player Projector"));
        Assert.Equal(120f, Get("Player Projector").transform.eulerAngles.y);
    }

    [Fact]
    public void TheGlowScrollsATenthASecond()
    {
        // After one second the texture offset is about 0.1 on both axes, a tenth per second.
        Start(1, "wait 1");
        Vector2 offset = Get("Objective Glow").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        Assert.InRange(offset.x, 0.1f, 0.11f);
        Assert.Equal(offset.x, offset.y);
    }

    [Fact]
    public void WheelsTurnByTheirAgentsSpeedFrom2Seconds()
    {
        // The wheel stays at 0 until 2 s. After that, each frame adds 10 degrees about x, taken
        // from this car's agent speed.
        Start(1, "wait 1.9");
        Transform wheel = Get("AI Car 2 Wheel").transform;
        Assert.Equal(0f, wheel.eulerAngles.x);
        Play("wait 0.2");
        float turned = wheel.eulerAngles.x;
        EngineHost.Frame();
        Assert.Equal(turned + 10f, wheel.eulerAngles.x, 3);
    }

    [Fact]
    public void TheCarInteriorSwapsGlassByIndex()
    {
        // One toggle puts glass set 1 on the renderer. Neither index 2 nor index 0 with an empty
        // set 0 moves it off set 1.
        Start(1, "Car Interior.toggleMaterial");
        carInterior interior = Get("Car Interior").GetComponent<carInterior>();
        Assert.Same(interior.glassMaterial_1, interior.rend.sharedMaterials);

        interior.index = 2;
        Play("Car Interior.toggleMaterial");
        Assert.Same(interior.glassMaterial_1, interior.rend.sharedMaterials);
        interior.index = 0;
        interior.glassMaterial_0 = new Material[0];
        Play("Car Interior.toggleMaterial");
        Assert.Same(interior.glassMaterial_1, interior.rend.sharedMaterials);
    }

    [Fact]
    public void ThePlayerTogglesTheCrowdAndTheQuietZoneStopsIt()
    {
        // Each pickup entry toggles the crowd sound, while another vehicle changes nothing. A
        // pickup entering the quiet zone stops both the crowd and the speaker.
        Start(1);
        AudioSource crowd = Get("Crowd Zone").GetComponent<AudioSource>();
        Assert.True(crowd.isPlaying);
        Play("Crowd Zone.OnTriggerEnter Hilux");
        Assert.True(crowd.isPlaying);
        Play("Crowd Zone.OnTriggerEnter Pickup");
        Assert.False(crowd.isPlaying);
        Play("Crowd Zone.OnTriggerEnter Pickup");
        Assert.True(crowd.isPlaying);

        Play("Quiet Zone.OnTriggerEnter Hilux");
        Assert.True(crowd.isPlaying);
        Play("Quiet Zone.OnTriggerEnter Pickup");
        Assert.False(crowd.isPlaying || Get("Crowd Speaker").GetComponent<AudioSource>().isPlaying);
    }
}
