/*
 * Loads a fixed set of sound clips through the AndroidNativeAudio plugin at Start and exposes play
 * methods that other scripts call, such as the plane on a rocket hit. Each load returns an int id
 * that is kept in a field and passed back to play.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    /// <summary>
    /// Sound ids from AndroidNativeAudio.load; each stays at the int default of zero until Start
    /// runs.
    /// </summary>
    private int cashierSound;
    private int diamondTouch;
    private int fuelSound;
    private int buttonClick;
    private int upBoost;
    private int rocketSound;
    private int metalHit1;
    private int metalHit2;

    // Use this for initialization
    void Start()
    {
        // The pool is made before any clip is loaded, so every load below follows it.
        AndroidNativeAudio.makePool(16);
        metalHit1 = AndroidNativeAudio.load("Metal Hit 1.wav", false);
        metalHit2 = AndroidNativeAudio.load("Metal Hit 2.wav", false);
        cashierSound = AndroidNativeAudio.load("Cashier Sound.wav", false);
        diamondTouch = AndroidNativeAudio.load("Diamond Touch.wav", false);
        fuelSound = AndroidNativeAudio.load("Water Drop.wav", false);
        buttonClick = AndroidNativeAudio.load("Button Click.wav", false);
        upBoost = AndroidNativeAudio.load("UP Sound.wav", false);
        rocketSound = AndroidNativeAudio.load("Rocket Sound.wav", false);
    }

    public void PlayCashierSound()
    {
        AndroidNativeAudio.play(cashierSound);
    }

    public void PlayDiamondSound()
    {
        AndroidNativeAudio.play(diamondTouch);
    }

    public void PlayFuelSound()
    {
        AndroidNativeAudio.play(fuelSound);
    }

    public void PlayButtonClick()
    {
        AndroidNativeAudio.play(buttonClick);
    }

    public void PlayUPBoost()
    {
        AndroidNativeAudio.play(upBoost);
    }

    public void PlayRocketSound()
    {
    }

    public void PlayMetalHit()
    {
        AndroidNativeAudio.play(metalHit1);
    }

    public void PlayMetalHit2()
    {
        AndroidNativeAudio.play(metalHit2);
    }
}
