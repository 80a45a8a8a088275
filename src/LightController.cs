/*
 * Turns a vehicle's indicator and front lamps on and off, and plays its sounds when the button
 * methods are called. Each indicator method toggles between off and its own mode (left, right or
 * both) by passing the wanted sides to setIndicators. That method clears the lamps and any running
 * blink before starting a new half-second blink.
 */
using UnityEngine;

public class LightController : MonoBehaviour
{
    public GameObject[] leftIndicatorLights;
    public GameObject[] rightIndicatorLights;
    public GameObject[] frontLights;

    public AudioSource reverseSound;
    public AudioSource brakeSound;
    public AudioSource wiperSound;
    public AudioSource hornSound;
    public AudioSource radioChatter;

    /// <summary>
    /// leftOn and rightOn hold the indicator mode, and blinkOn is the current phase of the flash.
    /// </summary>
    private bool leftOn;
    private bool rightOn;
    private bool blinkOn;
    private bool frontLightsOn;

    public void leftIndOn()
    {
        // A second press of the same button stops the indicators.
        if (leftOn && !rightOn)
        {
            setIndicators(false, false);
        }
        else
        {
            setIndicators(true, false);
        }
    }

    public void rightIndOn()
    {
        // Pressing right while both sides blink switches to right only rather than off.
        if (rightOn && !leftOn)
        {
            setIndicators(false, false);
        }
        else
        {
            setIndicators(false, true);
        }
    }

    public void doubleIndicators()
    {
        if (leftOn && rightOn)
        {
            setIndicators(false, false);
        }
        else
        {
            setIndicators(true, true);
        }
    }

    public void frontLightsToggle()
    {
        frontLightsOn = !frontLightsOn;
        switchLights(frontLights, frontLightsOn);
    }

    public void playReverseSound()
    {
        reverseSound.Play();
    }

    public void playBrakeSound()
    {
        brakeSound.Play();
    }

    public void playWiperSound()
    {
        wiperSound.Play();
    }

    public void playHornSound()
    {
        hornSound.Play();
    }

    public void playRadioChatter()
    {
        radioChatter.Play();
    }

    void setIndicators(bool left, bool right)
    {
        leftOn = left;
        rightOn = right;
        blinkOn = false;
        // Cancelling first keeps a single blink timer; two would flip the phase twice per half
        // second.
        CancelInvoke("blink");
        switchLights(leftIndicatorLights, false);
        switchLights(rightIndicatorLights, false);
        if (left || right)
        {
            // The first blink is due at once, so the lamps light on the next frame, go dark 0.5 s
            // later, and so on.
            InvokeRepeating("blink", 0f, 0.5f);
        }
    }

    // The chosen side's lights go on and off every half second.
    void blink()
    {
        blinkOn = !blinkOn;
        switchLights(leftIndicatorLights, leftOn && blinkOn);
        switchLights(rightIndicatorLights, rightOn && blinkOn);
    }

    void switchLights(GameObject[] lights, bool on)
    {
        foreach (GameObject x in lights)
        {
            x.SetActive(on);
        }
    }
}
