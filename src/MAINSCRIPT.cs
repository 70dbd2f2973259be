/*
 * Runs one round of a vertical rocket climb and the menus around it. Start restores upgrades,
 * money, the high score and an ad counter from PlayerPrefs. STARTgameDETECTORpressed then calls
 * StartFunction, which sets move. From then on FixedUpdate tilts the rocket from the slider,
 * steers it toward the pointer, burns one unit of fuel per step, adds upward force every fifth
 * step and zooms the camera with speed. Once the fuel is gone the rocket coasts under light
 * gravity, and when it falls fast enough the end screen appears once and the high score is saved.
 * Shop methods spend money on upgrades and save each one at once, and REPLAY reloads the scene so
 * Start reads them back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MAINSCRIPT : MonoBehaviour
{
	//local variables
	private Vector3 mousePos;
    private Vector3 shareOriginalPos;
    private Vector3 infoOriginalPos;
    public GameObject theCamera;
	public GameObject logo;
	public GameObject fuelGauge, fuelGaugeBackground;
	public GameObject theParticleSystem;
	public GameObject blackImage;
	public GameObject moneyObject, highScoreObject, moneyObject2;
	public GameObject fuelButton, topSpeedButton, accelerationButton;
	public GameObject armor;
    public GameObject blackRectangle;
    public GameObject redCounter, yellowCounter, greenCounter;
    public GameObject thumb, thumbSlider;
    public GameObject shareButton, infoButton;
    public GameObject soundObject;
    public GameObject startGameDetectorObject;
    public GameObject scoreBackEffect1, scoreBackEffect2, scoreBlackEffect;
	public Button replayButton,shopButton;
	public Text scoreText, fuelLevel, topSpeedLevel, accelerationLevel;
	public Slider slider;
    public Canvas canvas1, canvas2, endgameCanvas, infoCanvas, mainMenuButtonsCanvas;
	private float spaceshipSpeed;
	private float startTime = 0;
	/// <summary>
	/// Highest score since the fuel ran out; score is held at this value so it cannot drop while
	/// the rocket falls back.
	/// </summary>
	private int previousHighscore;
	private int highScore;
	private int cashierSound;
    private int counterForAds;
	//global variables
	public bool changeScore = true;
	/// <summary>
	/// Counts down by one per physics step while moving. startingFuel keeps the full amount, both
	/// to scale the gauge and as the value saved after a fuel purchase.
	/// </summary>
	public int fuel;
	public int startingFuel;
	public int throwAwayForce = 1;
	public int score;
	public bool move;
	public bool sliderValueChanged;
	/// <summary>
	/// Physics-step counter that wraps at 5, so thrust is applied on every fifth step.
	/// </summary>
	public int i;
	public int money;
	public int timesBoughtFuel;
	public int fuelPrice;
	public int timesBoughtTopSpeed;
	public int topSpeedPrice;
	public int timesBoughtAcceleration;
	public int accelerationPrice;
	public int redDiamonds;
	public int yellowDiamonds;
	public int greenDiamonds;
	/// <summary>
	/// True until the end screen has been shown. It makes that block run once per round and tells
	/// BACK whether to return to the end screen or to the main menu.
	/// </summary>
	public bool shouldChangeMoneyValue = true;
	/// <summary>
	/// Lets StartFunction launch the rocket only once per scene load.
	/// </summary>
	public bool gameFirstStart = true;
	/// <summary>
	/// Set on the first out-of-fuel step, so the peak-score hold begins on the step after.
	/// </summary>
	public bool shouldUpdatePreviousHighscore;
	/// <summary>
	/// While shouldOrthographicallyZoomOut is set, this picks the phase: true grows the camera
	/// size, false shrinks it back toward orthographicSizeToReturnTo.
	/// </summary>
	public bool forTheOrthographicChange = true;
	public bool shouldOrthographicallyZoomOut;
	public bool shouldStartGame;
	private bool forTheInfoButton = true;
	public float speed;
	public float rotation;
	public float maximumVelocity;
	public float acceleration;
	public float orthographicSizeToReturnTo;
	/// <summary>
	/// While true, the rocket's x follows the pointer. A touch that begins on the slider or
	/// STARTgameDETECTORpressed sets it; the first touch ending or being cancelled clears it.
	/// </summary>
	private bool shouldAllowFullScreen;
	private Quaternion rocketRotation;
    public Vector3 forFuelVector;
    private AudioSource[] audioSources;

	void Start ()
	{
        counterForAds = PlayerPrefs.GetInt("AdsCounter");
        if (counterForAds == 42)
        {
            counterForAds = 0;
        }
        timesBoughtFuel = PlayerPrefs.GetInt("TimesBoughtFuel");
        timesBoughtTopSpeed = PlayerPrefs.GetInt("TimesBoughtTopSpeed");
		timesBoughtAcceleration = PlayerPrefs.GetInt("TimesBoughtAcceleration");
		// PlayerPrefs returns 0 for a missing key, so a zero here means nothing was saved and a
		// default is used: 2160 fuel steps, top speed 6 and thrust 2.5.
		fuel = PlayerPrefs.GetInt("Fuel");
		if (fuel == 0)
        {
			fuel = 720 * 3;
		}
		maximumVelocity = PlayerPrefs.GetFloat("MaxSpeed");
		if (maximumVelocity == 0f)
        {
			maximumVelocity = 6f;
		}
		acceleration = PlayerPrefs.GetFloat("Acceleration");
		if (acceleration == 0f)
        {
			acceleration = 2.5f;
		}
		highScore = PlayerPrefs.GetInt("Highscore");
		highScoreObject.GetComponent<Text>().text = highScore.ToString();
		move = false;
		score = 0;
		startTime = 0;
		replayButton.gameObject.SetActive (false);
		shopButton.gameObject.SetActive (false);
		// startingFuel is the full tank the gauge is scaled against, so it must be taken after
		// fuel is loaded.
		startingFuel = fuel;
		StartCoroutine (TurnBlackScreenOff ());
        theCamera.GetComponent<Animation>().Stop ();
		money = PlayerPrefs.GetInt("Money");
		moneyObject.GetComponentInChildren <Text> ().text = money.ToString ();
		blackImage.GetComponent <Animation> ().Play ("BlackFadeOut");
        // Index 0 is played when the start detector is pressed; index 1 plays from launch until
        // the end screen.
        audioSources = GetComponents<AudioSource>();
    }

	void Update ()
	{
        // In Unity, Escape also covers the Android back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

	void FixedUpdate ()
	{
        transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
        // Tilt follows the slider: a value of 1 gives -45 degrees about z, and 0 leaves the rocket
        // upright.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, slider.value * -45));
        // A touch that begins over the slider after the start detector was pressed turns steering
        // back on.
        if (RectTransformUtility.RectangleContainsScreenPoint(slider.GetComponent<RectTransform>(), Input.mousePosition) && Input.touchCount > 0 && shouldStartGame)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Began)
            {
                shouldAllowFullScreen = true;
            }
        }
		
		if (move)
        {
			// Speed is capped at maximumVelocity, except during a zoom-out, when the rocket may
			// exceed it.
			if (GetComponent<Rigidbody2D> ().velocity.magnitude > maximumVelocity && !shouldOrthographicallyZoomOut)
            {
				GetComponent<Rigidbody2D> ().velocity = Vector3.ClampMagnitude (GetComponent<Rigidbody2D> ().velocity, maximumVelocity);
			}
            else
            {
				
			}
			if (changeScore == true)
            {
				scoreText.text = score.ToString ();
			}
			// The first step with downward speed above 2.5 freezes the score display; the same
			// threshold opens the end screen below.
			if (GetComponent<Rigidbody2D> ().velocity.y < -2.5f)
            {
				changeScore = false;
			}
			// Score is the rocket's height in whole units, truncated toward zero.
			score = (int)transform.position.y;
			speed = GetComponent<Rigidbody2D> ().velocity.magnitude;
            if (!shouldOrthographicallyZoomOut)
            {
                // Normal zoom: below size 8 the camera eases toward 5.39 plus half the speed, e.g.
                // 8.39 at speed 6; at 8 or more it eases back to 8. Each step closes a
                // deltaTime-scaled fraction of the gap.
                if (theCamera.GetComponent<Camera>().orthographicSize < 8)
                {
                    theCamera.GetComponent<Camera>().orthographicSize = Mathf.Lerp(theCamera.GetComponent<Camera>().orthographicSize, 5.39f + (speed * 0.5f), 5 * Time.deltaTime);
                }
                else
                {
                    theCamera.GetComponent<Camera>().orthographicSize = Mathf.Lerp(theCamera.GetComponent<Camera>().orthographicSize, 8f, 4 * Time.deltaTime);
                }
            }
            else if (forTheOrthographicChange)
            {
                // Zoom-out phase: the size grows by 0.08 per step until it passes 14, then this
                // switches to shrinking.
                if (theCamera.GetComponent<Camera>().orthographicSize > 14)
                {
                    forTheOrthographicChange = false;
                }
                theCamera.GetComponent<Camera>().orthographicSize += 0.08f;
            }
            else
            {
                // The size shrinks by 0.08 per step. Once it is below orthographicSizeToReturnTo,
                // both flags reset and normal zoom resumes.
                if (theCamera.GetComponent<Camera>().orthographicSize < orthographicSizeToReturnTo) {
                    forTheOrthographicChange = true;
                    shouldOrthographicallyZoomOut = false;
                }
                theCamera.GetComponent<Camera>().orthographicSize -= 0.08f;
            }
			spaceshipSpeed = GetComponent<Rigidbody2D> ().velocity.magnitude;
			if (fuel > 0)
            {
				forFuelVector = fuelGauge.GetComponent<RectTransform> ().localScale;
                // Gauge height is fuel over startingFuel times 3.1: a full tank gives 3.1, half
                // gives 1.55.
                forFuelVector.y = (fuel * 3.1f) / startingFuel;
                fuelGauge.GetComponent<RectTransform> ().localScale = forFuelVector;

                if (shouldAllowFullScreen)
                {
                    if (Input.touchCount > 0)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                        {
                            shouldAllowFullScreen = false;
                        }
                    }
                    // Only x follows the pointer, closing 7% of the gap per step; y stays with
                    // physics.
                    mousePos = transform.position;
                    mousePos.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
                    transform.position = Vector3.Lerp(transform.position, mousePos, 0.07f);
                    if (theParticleSystem.GetComponent<ParticleSystem>().isStopped) {
                        theParticleSystem.GetComponent<ParticleSystem>().Play();
                    }
                }
                else
                {
                }
				startTime += Time.deltaTime;
                // One unit per physics step, so the default 2160 lasts 43.2 s at a 0.02 s fixed
                // step.
                fuel -= 1;
                i += 1;
                // The upward push uses acceleration, so each acceleration upgrade raises every
                // push.
                if (i == 5) {
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, acceleration));
					i = 0;
				}
			}
			else
            {
                // Out of fuel: the first such step only arms the hold. Later steps keep score at
                // the highest value since then, so falling back does not lower it.
                if (shouldUpdatePreviousHighscore)
                {
                    if (previousHighscore <= score)
                    {
                        previousHighscore = score;
                    }else
                    {
                        score = previousHighscore;
                    }
                }else
                {
                    shouldUpdatePreviousHighscore = true;
                }
				// Light gravity and steering at a tenth of the powered rate (0.007) let the rocket
				// coast and drift.
				GetComponent<Rigidbody2D> ().gravityScale = 0.15f;
				mousePos = transform.position;
				mousePos.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
				transform.position = Vector3.Lerp (transform.position, mousePos, 0.007f);
				theParticleSystem.GetComponent<ParticleSystem> ().Stop ();
			}
		}
		if (GetComponent<Rigidbody2D> ().velocity.y < -2.5f)
        {
			// Fires on the first step whose vertical speed lies between -3 and -2.5; clearing
			// shouldChangeMoneyValue at the end blocks repeats.
			if (GetComponent<Rigidbody2D> ().velocity.y > -3 && shouldChangeMoneyValue)
            {
                replayButton.gameObject.SetActive(true);
                shopButton.gameObject.SetActive(true);
                blackRectangle.SetActive(true);
                slider.gameObject.SetActive(false);
                moneyObject.SetActive(true);
                endgameCanvas.gameObject.SetActive(true);
                redCounter.SetActive(true);
                yellowCounter.SetActive(true);
                greenCounter.SetActive(true);
                highScoreObject.SetActive(true);
                infoButton.SetActive(true);
				blackRectangle.GetComponent<Animation>().Play("WhiteRectangle");
				replayButton.GetComponent<Animation>().Play ("ReplayFadeIn");
				shopButton.GetComponent<Animation>().Play ("ShopFadeIn");
				fuelGaugeBackground.GetComponent<Animation>().Play ("FuelFadeOut");
				fuelGauge.GetComponent<Animation>().Play ("FuelFadeOut");
				scoreText.GetComponent<Animation>().Play ("ScoreGoIn");
                theCamera.GetComponent<Animation>().Stop ();
				// The whole height is paid out as money and saved at once, as the high score is.
				money += score;
				PlayerPrefs.SetInt ("Money", money);
				moneyObject.GetComponent<Animation>().Play ("MoneyFadeIn");
                moneyObject.GetComponentInChildren<Text>().text = money.ToString();
                redCounter.GetComponentInChildren<Text>().text = redDiamonds.ToString();
                yellowCounter.GetComponentInChildren<Text>().text = yellowDiamonds.ToString();
                greenCounter.GetComponentInChildren<Text>().text = greenDiamonds.ToString();
                if (score > highScore) {
					highScore = score;
					PlayerPrefs.SetInt ("Highscore", highScore);
				}
				highScoreObject.GetComponent <Text> ().text = highScore.ToString();
                infoButton.SetActive(true);
                shareButton.SetActive(true);
                audioSources[1].Stop();
                // Trace from 0: the first round end raises the counter to 2 and saves it, and the
                // next reaches 3, shows an ad and saves 0.
                counterForAds++;
                if (counterForAds >= 3)
                {
                    Advertisement.Show();
                    counterForAds = 0;
                    PlayerPrefs.SetInt("AdsCounter", counterForAds);
                }else
                {
                    counterForAds += 1;
                    PlayerPrefs.SetInt("AdsCounter", counterForAds);
                }
                scoreBackEffect1.SetActive(true);
                scoreBackEffect2.SetActive(true);
                scoreBlackEffect.SetActive(true);
                shouldChangeMoneyValue = false;
			}
		}
	}

    public void StartFunction ()
	{
        // Guarded by gameFirstStart, so repeat calls in one scene do nothing. The move flag set
        // here is what lets FixedUpdate fly the rocket.
        if (gameFirstStart)
        {
            move = true;
            logo.GetComponent<Animation>().Play("LogoGoOut");
            slider.gameObject.SetActive(true);
            fuelGauge.GetComponent<Animation>().Play("FuelFadeIn");
            fuelGaugeBackground.GetComponent<Animation>().Play("FuelFadeIn");
            theCamera.GetComponent<Animation>().Play();
            moneyObject.GetComponent<Animation>().Play("MoneyFadeOut");
            thumb.GetComponent<Animation>().Play("ThumbFadeOut");
            thumbSlider.SetActive(false);
            audioSources[1].Play();
            gameFirstStart = false;
        }
	}
    public void SliderValueChanged()
    {
        sliderValueChanged = true;
    }
	/// <summary>
	/// Money is saved before scene 0 reloads, and its Start reads all progress back from
	/// PlayerPrefs.
	/// </summary>
	public void REPLAY ()
	{
        soundObject.GetComponent<SoundScript>().PlayButtonClick();
		PlayerPrefs.SetInt ("Money", money);
        blackImage.GetComponent<Animation>().Play("BlackFadeIn");
		SceneManager.LoadScene (0);
	}
	public void SHOP ()
	{
        soundObject.GetComponent<SoundScript>().PlayButtonClick();
        canvas2.gameObject.SetActive (true);
		canvas1.gameObject.SetActive (false);
		// Prices rise with the square of purchases, 300 plus 150 times n squared: 300, 450, 900,
		// 1650 for n from 0 to 3.
		fuelButton.GetComponentInChildren<Text> ().text = "$" + (((int)Mathf.Pow(timesBoughtFuel, 2) * 150) + 300).ToString ();
		topSpeedButton.GetComponentInChildren<Text> ().text = "$" + (((int)Mathf.Pow(timesBoughtTopSpeed, 2) * 150) + 300).ToString ();
		accelerationButton.GetComponentInChildren<Text> ().text = "$" + (((int)Mathf.Pow(timesBoughtAcceleration, 2) * 150) + 300).ToString ();
		fuelLevel.text = "LEVEL " + (timesBoughtFuel + 1).ToString ();
		accelerationLevel.text = "LEVEL " + (timesBoughtAcceleration + 1).ToString ();
		// Top speed stops after seven purchases; the MAX LEVEL label set here is also what
		// TOPSPEED checks before refusing more.
		if (timesBoughtTopSpeed > 6)
        {
			topSpeedLevel.text = "MAX LEVEL";
			topSpeedButton.GetComponentInChildren<Text> ().text = "MAX";
		}else
        {
			topSpeedLevel.text = "LEVEL " + (timesBoughtTopSpeed + 1).ToString ();
		}
		moneyObject2.GetComponentInChildren<Text> ().text = money.ToString ();
	}
	public void FUEL ()
	{
		// A purchase adds 130 to the saved tank size but leaves the current fuel unchanged, so the
		// larger tank arrives through Start after REPLAY.
		fuelPrice = (((int)Mathf.Pow (timesBoughtFuel, 2) * 150) + 300);
		if (money >= fuelPrice)
        {
            soundObject.GetComponent<SoundScript>().PlayCashierSound();
			moneyObject2.GetComponent<Animation> ().Play ("MoneyJump");
			startingFuel += 130;
			money -= fuelPrice;
			timesBoughtFuel += 1;
			// Money and the purchase count are saved at once, so a purchase survives quitting.
			PlayerPrefs.SetInt ("Fuel", startingFuel);
			PlayerPrefs.SetInt ("Money", money);
			PlayerPrefs.SetInt ("TimesBoughtFuel", timesBoughtFuel);
			moneyObject2.GetComponentInChildren<Text> ().text = money.ToString ();
			fuelButton.GetComponentInChildren<Text> ().text = "$" + (((int)Mathf.Pow (timesBoughtFuel, 2) * 150) + 300).ToString ();
			fuelLevel.text = "LEVEL " + (timesBoughtFuel + 1).ToString ();
		} else
        {
		}
	}
	public void TOPSPEED ()
	{
		topSpeedPrice = (((int)Mathf.Pow(timesBoughtTopSpeed, 2) * 150) + 300);
		// Besides enough money, buying needs the label not to read MAX LEVEL, so top speed ends at
		// 6 + 7 = 13 from the default.
		if (money >= topSpeedPrice && topSpeedLevel.text != "MAX LEVEL")
        {
            soundObject.GetComponent<SoundScript>().PlayCashierSound();
            moneyObject2.GetComponent<Animation> ().Play ("MoneyJump");
			maximumVelocity += 1;
			money -= topSpeedPrice;
			timesBoughtTopSpeed += 1;
			PlayerPrefs.SetFloat ("MaxSpeed", maximumVelocity);
			PlayerPrefs.SetInt ("Money", money);
			PlayerPrefs.SetInt ("TimesBoughtTopSpeed", timesBoughtTopSpeed);
			moneyObject2.GetComponentInChildren<Text> ().text = money.ToString ();
			topSpeedButton.GetComponentInChildren<Text> ().text = "$" + (((int)Mathf.Pow(timesBoughtTopSpeed, 2) * 150) + 300).ToString ();
			if (timesBoughtTopSpeed > 6)
            {
				topSpeedLevel.text = "MAX LEVEL";
				topSpeedButton.GetComponentInChildren<Text> ().text = "MAX";
			}else
            {
				topSpeedLevel.text = "LEVEL " + (timesBoughtTopSpeed + 1).ToString ();
			}
		} else
        {
		}
	}
	public void ACCELERATION ()
	{
		accelerationPrice = (((int)Mathf.Pow(timesBoughtAcceleration, 2) * 150) + 300);
		if (money >= accelerationPrice)
        {
            soundObject.GetComponent<SoundScript>().PlayCashierSound();
            moneyObject2.GetComponent<Animation> ().Play ("MoneyJump");
			// Each purchase adds 0.15 to the thrust, e.g. 2.5 becomes 2.65.
			acceleration += 0.15f;
			money -= accelerationPrice;
			timesBoughtAcceleration += 1;
			PlayerPrefs.SetFloat ("Acceleration", acceleration);
			PlayerPrefs.SetInt ("Money", money);
			PlayerPrefs.SetInt ("TimesBoughtAcceleration", timesBoughtAcceleration);
			moneyObject2.GetComponentInChildren<Text> ().text = money.ToString ();
			accelerationButton.GetComponentInChildren<Text> ().text = "$" + (((int)Mathf.Pow(timesBoughtAcceleration, 2) * 150) + 300).ToString ();
			accelerationLevel.text = "LEVEL " + (timesBoughtAcceleration + 1).ToString ();
		} else
        {
		}
	}
	public void BACK ()
	{
        // False means the round has ended, so the end screen is restored; otherwise the panel was
        // opened from the main menu, so it returns there.
        if (shouldChangeMoneyValue == false)
        {
            soundObject.GetComponent<SoundScript>().PlayButtonClick();
            canvas1.gameObject.SetActive(true);
            canvas2.gameObject.SetActive(false);
            replayButton.gameObject.SetActive(true);
            shopButton.gameObject.SetActive(true);
            blackRectangle.SetActive(true);
            shareButton.SetActive(true);
            moneyObject.SetActive(true);
            endgameCanvas.gameObject.SetActive(true);
            redCounter.SetActive(true);
            yellowCounter.SetActive(true);
            greenCounter.SetActive(true);
            highScoreObject.SetActive(true);
            scoreText.gameObject.SetActive(true);
            infoButton.SetActive(true);
            moneyObject.GetComponentInChildren<Text>().text = money.ToString();

            // Turning the score effects off and on restarts them; the torques then spin the two
            // backgrounds in opposite directions.
            scoreBackEffect1.SetActive(false);
            scoreBackEffect2.SetActive(false);
            scoreBlackEffect.SetActive(false);
            scoreBackEffect1.SetActive(true);
            scoreBackEffect2.SetActive(true);
            scoreBlackEffect.SetActive(true);
            scoreBackEffect1.GetComponent<Rigidbody2D>().AddTorque(50f);
            scoreBackEffect2.GetComponent<Rigidbody2D>().AddTorque(-35f);

            infoCanvas.gameObject.SetActive(false);
            blackImage.gameObject.SetActive(false);
        }else
        {
            soundObject.GetComponent<SoundScript>().PlayButtonClick();
            BackOnMainMenu();
        }
	}
	/// <summary>
	/// Waits 0.43 s so BlackFadeOut, started in Start, can play before the black image is disabled
	/// and stops covering the UI.
	/// </summary>
	private IEnumerator TurnBlackScreenOff ()
	{
		yield return new WaitForSeconds (0.43f);
		blackImage.gameObject.SetActive (false);
	}
	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.CompareTag ("AirVehicle"))
        {
		}
	}

    /// <summary>
    /// Hides the end screen and main menu controls and shows the info canvas over a partly faded
    /// black image; BACK or BackOnMainMenu restores them.
    /// </summary>
    public void InfoButtonPressed()
    {
        if (forTheInfoButton)
        {
            soundObject.GetComponent<SoundScript>().PlayButtonClick();
            blackImage.SetActive(true);
            blackImage.GetComponent<Animation>().Stop();
            blackImage.GetComponent<Animation>().Play("BlackImageFadePartlyIn");
            replayButton.gameObject.SetActive(false);
            shopButton.gameObject.SetActive(false);
            blackRectangle.SetActive(false);
            shareButton.SetActive(false);
            moneyObject.SetActive (false);
            endgameCanvas.gameObject.SetActive(false);
            redCounter.SetActive(false);
            yellowCounter.SetActive(false);
            greenCounter.SetActive(false);
            highScoreObject.SetActive(false);
            scoreText.gameObject.SetActive(false);
            infoButton.SetActive(false);
            infoCanvas.gameObject.SetActive(true);
            startGameDetectorObject.SetActive(false);
            mainMenuButtonsCanvas.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Clears shouldStartGame, so touches on the slider no longer turn steering on until the start
    /// detector is pressed again.
    /// </summary>
    public void BackOnMainMenu()
    {
        soundObject.GetComponent<SoundScript>().PlayButtonClick();
        shouldStartGame = false;
        canvas1.gameObject.SetActive(true);
        canvas2.gameObject.SetActive(false);
        infoCanvas.gameObject.SetActive(false);
        blackImage.gameObject.SetActive(false);
        moneyObject.SetActive(true);
        highScoreObject.SetActive(true);
        scoreText.gameObject.SetActive(true);
        startGameDetectorObject.SetActive(true);
        mainMenuButtonsCanvas.gameObject.SetActive(true);
    }
    /// <summary>
    /// Order matters: shouldStartGame and steering are set before StartFunction launches, so
    /// FixedUpdate steers from the first moving step. The first audio source plays on every press,
    /// even though StartFunction launches only once.
    /// </summary>
    public void STARTgameDETECTORpressed()
    {
        mainMenuButtonsCanvas.gameObject.SetActive(false);
        shouldStartGame = true;
        shouldAllowFullScreen = true;
        audioSources[0].Play();
        StartFunction();
        startGameDetectorObject.SetActive(false);
    }
}
