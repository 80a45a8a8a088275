/*
 * Drives scene 1 through the Game helper and checks the vehicle's light and sound feedback by
 * which pickup child objects are shown and which audio sources are playing.
 */
using UnityEngine;
using Xunit;

public class LightControllerTests
{
    /// <summary>
    /// A side counts as lit only when both of its numbered pickup objects are shown, so one visible
    /// lamp is not enough.
    /// </summary>
    static bool lit(string side)
    {
        return Game.Shown("Pickup " + side + " 1") && Game.Shown("Pickup " + side + " 2");
    }

    [Fact]
    public void IndicatorsBlinkOneSideAtATimeAndASecondPressStops()
    {
        // Pressing right then left leaves only the left indicator running, so the later choice
        // replaces the earlier one. Its lamps start lit, are off at 0.5 s and are lit again at 1.0
        // s.
        Game.Start(1, "rightInd", "leftInd");
        Assert.True(lit("Left Indicator"));
        Assert.False(lit("Right Indicator"));
        Game.Play("wait 0.5");
        Assert.False(lit("Left Indicator"));
        Game.Play("wait 0.5");
        Assert.True(lit("Left Indicator"));

        // A further left press stops the indicator, and after half a second neither side is lit.
        Game.Play("leftInd", "wait 0.5");
        Assert.False(lit("Left Indicator"));
        Assert.False(lit("Right Indicator"));
    }

    [Fact]
    public void HazardsBlinkBothSidesAndStopOnTheSecondPress()
    {
        // Hazards light both sides at once and switch both off together. A second press keeps them
        // dark for the following second.
        Game.Start(1, "leftInd", "doubleInd");
        Assert.True(lit("Left Indicator") && lit("Right Indicator"));
        Game.Play("wait 0.5");
        Assert.False(lit("Left Indicator") || lit("Right Indicator"));

        Game.Play("doubleInd", "wait 1");
        Assert.False(lit("Left Indicator") || lit("Right Indicator"));
    }

    [Fact]
    public void FrontLightsToggle()
    {
        Game.Start(1, "frontLights");
        Assert.True(lit("Front Light"));
        Game.Play("frontLights");
        Assert.False(lit("Front Light"));
    }

    [Theory]
    [InlineData(0, "Reverse Sound")]
    [InlineData(1, "Brake Sound")]
    [InlineData(2, "Wiper Sound")]
    [InlineData(3, "Horn Sound")]
    [InlineData(4, "Radio Chatter")]
    public void EachSoundPlaysItsOwnSource(int sound, string source)
    {
        // Only the source matching the sound index plays, and the other four stay silent.
        Game.Start(1, "playSound " + sound);
        foreach (string other in new[] { "Reverse Sound", "Brake Sound", "Wiper Sound", "Horn Sound", "Radio Chatter" })
        {
            Assert.Equal(other == source, Game.Get("Pickup " + other).GetComponent<AudioSource>().isPlaying);
        }
    }
}
