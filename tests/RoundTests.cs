/*
 * Checks a round from start to finish through the host's text commands: the launch settings read
 * from PlayerPrefs, the climb, steering, the fall and payout, ads, the shop, menu navigation,
 * replay and quitting. Each test builds on Game, which clears saved values and starts scene 0, so
 * a test that needs saved values sets them and then calls Host.Start again to reload the scene.
 * Assertions read MAINSCRIPT's public fields directly and check the status text that Run returns,
 * such as the sounds a command played.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Game
{
    [Fact]
    public void Launch_uses_the_defaults_or_reads_back_what_was_saved()
    {
        // With nothing saved, the rocket starts with 2160 fuel, a top speed of 6 and an
        // acceleration of 2.5, and neither end-screen button shows.
        Assert.Equal(2160, Rocket.fuel);
        Assert.Equal(6f, Rocket.maximumVelocity);
        Assert.Equal(2.5f, Rocket.acceleration);
        Assert.False(Rocket.replayButton.gameObject.activeSelf);
        Assert.False(Rocket.shopButton.gameObject.activeSelf);
        // The black image still shows after 0.42 seconds and is gone one 0.02 step later, so it
        // clears between 0.42 and 0.44.
        Run("wait 0.42");
        Assert.True(Rocket.blackImage.activeSelf);
        Step();
        Assert.False(Rocket.blackImage.activeSelf);

        // Saved values take effect only on a new Host.Start, which reads them back; money and the
        // high score are shown as plain numbers.
        PlayerPrefs.SetInt("Money", 500);
        PlayerPrefs.SetInt("Highscore", 99);
        PlayerPrefs.SetInt("Fuel", 2290);
        PlayerPrefs.SetFloat("MaxSpeed", 7);
        PlayerPrefs.SetFloat("Acceleration", 2.65f);
        PlayerPrefs.SetInt("TimesBoughtFuel", 1);
        Host.Start();
        Assert.Equal(2290, Rocket.fuel);
        Assert.Equal(7f, Rocket.maximumVelocity);
        Assert.Equal(2.65f, Rocket.acceleration);
        Assert.Equal(1, Rocket.timesBoughtFuel);
        Assert.Equal("500", Rocket.moneyObject.GetComponentInChildren<Text>().text);
        Assert.Equal("99", Rocket.highScoreObject.GetComponent<Text>().text);
    }

    [Fact]
    public void A_touch_on_the_start_detector_starts_the_round_once()
    {
        // The first touch on the detector plays the start sound and the engine sound together,
        // sets move, shows the slider, and hides the menu and the detector.
        Assert.Contains("sounds=[Start Sound, Rocket Engine]", Run("touch 540 960"));
        Assert.True(Rocket.move);
        Assert.True(Rocket.slider.gameObject.activeSelf);
        Assert.False(Rocket.mainMenuButtonsCanvas.gameObject.activeSelf);
        Assert.False(Rocket.startGameDetectorObject.activeSelf);

        // After a second StartFunction call, a touch at the same point plays no sounds.
        Run("release");
        Rocket.StartFunction();
        Assert.Contains("sounds=[]", Run("touch 540 960"));
    }

    [Fact]
    public void Climb_burns_a_unit_a_step_thrusts_every_fifth_and_keeps_to_the_top_speed()
    {
        StartRound();
        int thrusts = 0;
        for (int step = 0; step < 20; step++)
        {
            // Each 0.02 step burns one unit of fuel and sets the score to the whole part of the
            // height before the step. It scales the gauge to fuel * 3.1 / 2160, which is 3.1 when
            // full, and eases the camera a tenth of the way toward 5.39 plus half the speed; at
            // speed 6 that target is 8.39.
            int fuel = Rocket.fuel;
            float height = Rocket.transform.position.y, rise = RocketBody.velocity.y, size = CameraSize;
            Step();
            Assert.Equal(fuel - 1, Rocket.fuel);
            Assert.Equal((int)height, Rocket.score);
            Assert.Equal(fuel * 3.1f / 2160, Rocket.fuelGauge.transform.localScale.y, 4);
            Assert.Equal(Mathf.Lerp(size, 5.39f + Rocket.speed * 0.5f, 0.1f), CameraSize, 4);
            // A rise in vertical speed marks a thrust of 2.5 * 0.02 = 0.05; four in twenty steps
            // means one thrust every fifth step.
            if (RocketBody.velocity.y > rise)
            {
                thrusts++;
                Assert.Equal(rise + 2.5f * 0.02f, RocketBody.velocity.y, 4);
            }
        }
        Assert.Equal(4, thrusts);

        // Over 750 more steps, the speed never passes 6 unless the camera was zoomed out before
        // the step, yet it does reach 6 to within 0.001.
        float fastest = 0;
        for (int step = 0; step < 750; step++)
        {
            bool zoomed = Rocket.shouldOrthographicallyZoomOut;
            Step();
            Assert.True(zoomed || Rocket.speed <= 6.0001f);
            fastest = Math.Max(fastest, Rocket.speed);
        }
        Assert.True(fastest >= 5.999f);
    }

    [Fact]
    public void The_slider_tilts_the_rocket_and_a_held_touch_steers_it()
    {
        // A slider value of 1 tilts the rocket to -45 degrees about z; only the z part of the
        // quaternion is compared.
        Run("touch 540 960");
        Run("slide 1");
        Assert.Equal(Quaternion.Euler(new Vector3(0, 0, -45)).z, Rocket.transform.rotation.z, 5);

        float x = Rocket.transform.position.x;
        // A touch held on the right moves the rocket more than 0.5 to the right in 0.1 seconds;
        // after release it stays put.
        Run("touch 900 960");
        Run("wait 0.1");
        Assert.True(Rocket.transform.position.x > x + 0.5f);
        Run("release");
        x = Rocket.transform.position.x;
        Run("wait 0.1");
        Assert.Equal(x, Rocket.transform.position.x);
        // A fresh touch at the same point leaves x unchanged, while one at screen y 100 steers
        // right again.
        Run("touch 900 960");
        Run("wait 0.1");
        Assert.Equal(x, Rocket.transform.position.x);
        Run("release");
        Run("touch 900 100");
        Run("wait 0.1");
        Assert.True(Rocket.transform.position.x > x + 0.5f);
    }

    [Fact]
    public void Out_of_fuel_the_rocket_falls_and_the_end_pays_the_highest_score_once()
    {
        PlayerPrefs.SetInt("Money", 100);
        Host.Start();
        StartRound();
        // Before each step, the loop records the highest whole height and the current vertical
        // speed, until shouldChangeMoneyValue goes false at the end of the round.
        int highest = 0;
        float fall = 0;
        for (int step = 0; step < 5000 && Rocket.shouldChangeMoneyValue; step++)
        {
            highest = Math.Max(highest, (int)Rocket.transform.position.y);
            fall = RocketBody.velocity.y;
            Step();
        }
        // Once out of fuel, the rocket falls at a vertical speed between -3 and -2.5, with gravity
        // scaled to 0.15.
        Assert.InRange(fall, -3f, -2.5f);
        Assert.Equal(0.15f, RocketBody.gravityScale);
        // The payout adds the highest height to the 100 saved, and the new high score is saved and
        // shown.
        Assert.Equal(highest, Rocket.score);
        Assert.Equal(100 + highest, Rocket.money);
        Assert.Equal(highest, PlayerPrefs.GetInt("Highscore"));
        Assert.Equal(highest.ToString(), Rocket.highScoreObject.GetComponent<Text>().text);
        Assert.True(Rocket.endgameCanvas.gameObject.activeSelf);
        Assert.True(Rocket.replayButton.gameObject.activeSelf);
        Assert.False(Rocket.slider.gameObject.activeSelf);
        // The rocket's second AudioSource has stopped by the time the end screen shows.
        Assert.False(Rocket.GetComponents<AudioSource>()[1].isPlaying);

        // Two more seconds pay nothing more, and a restart reads the paid total back from
        // PlayerPrefs, so the total was saved.
        Run("wait 2");
        Assert.Equal(highest, Rocket.score);
        Assert.Equal(100 + highest, Rocket.money);

        Host.Start();
        Assert.Equal(100 + highest, Rocket.money);
    }

    [Fact]
    public void Every_second_round_shows_an_ad_and_a_lower_score_keeps_the_high_score()
    {
        // With the counter at 42, the first round shows no ad and saves the counter as 2; the next
        // round shows one and resets the counter to 0. A score below 100000 leaves the high score
        // and its text unchanged.
        PlayerPrefs.SetInt("AdsCounter", 42);
        PlayerPrefs.SetInt("Highscore", 100000);
        Host.Start();
        StartRound();
        Assert.Contains("ads=0", FinishRound());
        Assert.Equal(2, PlayerPrefs.GetInt("AdsCounter"));
        Assert.Equal(100000, PlayerPrefs.GetInt("Highscore"));
        Assert.Equal("100000", Rocket.highScoreObject.GetComponent<Text>().text);

        // Replay starts a new round from the end screen without another Host.Start.
        Run("click Replay");
        StartRound();
        Assert.Contains("ads=1", FinishRound());
        Assert.Equal(0, PlayerPrefs.GetInt("AdsCounter"));
    }

    [Fact]
    public void The_shop_sells_fuel_top_speed_and_acceleration_at_rising_prices()
    {
        // The fuel price rises from $300 to $450 to $900, and the first fuel level lifts the saved
        // fuel from 2160 to 2290. One acceleration purchase takes it from 2.5 to 2.65, and money
        // is saved on each purchase.
        PlayerPrefs.SetInt("Money", 30000);
        Host.Start();
        Run("click MenuShop");
        Assert.True(Rocket.canvas2.gameObject.activeSelf);
        Assert.Equal("$300", Rocket.fuelButton.GetComponentInChildren<Text>().text);
        Assert.Equal("LEVEL 1", Rocket.topSpeedLevel.text);

        Assert.Contains("sounds=[Cashier Sound.wav]", Run("click Fuel"));
        Assert.Equal(29700, Rocket.money);
        Assert.Equal(29700, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2290, PlayerPrefs.GetInt("Fuel"));
        Assert.Equal("$450", Rocket.fuelButton.GetComponentInChildren<Text>().text);
        Assert.Equal("LEVEL 2", Rocket.fuelLevel.text);
        Run("click Fuel");
        Assert.Equal(29250, Rocket.money);
        Assert.Equal("$900", Rocket.fuelButton.GetComponentInChildren<Text>().text);
        Run("click Acceleration");
        Assert.Equal(2.65f, PlayerPrefs.GetFloat("Acceleration"), 4);

        // Seven top-speed purchases take it from 6 to 13 and reach the maximum; an eighth click
        // plays no sound, costs nothing and leaves the count at 7.
        for (int purchase = 0; purchase < 7; purchase++)
        {
            Run("click TopSpeed");
        }
        Assert.Equal(13f, PlayerPrefs.GetFloat("MaxSpeed"));
        Assert.Equal("MAX", Rocket.topSpeedButton.GetComponentInChildren<Text>().text);
        Assert.Equal("MAX LEVEL", Rocket.topSpeedLevel.text);
        int money = Rocket.money;
        Assert.Contains("sounds=[]", Run("click TopSpeed"));
        Assert.Equal(money, Rocket.money);
        Assert.Equal(7, PlayerPrefs.GetInt("TimesBoughtTopSpeed"));
    }

    [Fact]
    public void With_too_little_money_the_shop_sells_nothing()
    {
        // With 299, one below the $300 fuel price, no click buys anything or changes a value.
        PlayerPrefs.SetInt("Money", 299);
        Host.Start();
        Run("click MenuShop");
        Assert.Contains("sounds=[]", Run("click Fuel"));
        Assert.Contains("sounds=[]", Run("click TopSpeed"));
        Assert.Contains("sounds=[]", Run("click Acceleration"));
        Assert.Equal(299, Rocket.money);
        Assert.Equal(2160, Rocket.startingFuel);
        Assert.Equal(6f, Rocket.maximumVelocity);
        Assert.Equal(2.5f, Rocket.acceleration);
        Assert.Equal(0, PlayerPrefs.GetInt("TimesBoughtFuel"));
    }

    [Fact]
    public void Back_returns_to_the_main_menu_before_a_round_and_to_the_end_screen_after_one()
    {
        // Before a round, Info hides the menu and the start detector, and InfoBack brings back the
        // menu, money, high score, score and detector.
        Assert.Contains("sounds=[Button Click.wav]", Run("click MenuInfo"));
        Assert.True(Rocket.infoCanvas.gameObject.activeSelf);
        Assert.False(Rocket.mainMenuButtonsCanvas.gameObject.activeSelf);
        Assert.False(Rocket.startGameDetectorObject.activeSelf);
        Run("click InfoBack");
        Assert.False(Rocket.infoCanvas.gameObject.activeSelf);
        Assert.True(Rocket.mainMenuButtonsCanvas.gameObject.activeSelf);
        Assert.True(Rocket.moneyObject.activeSelf && Rocket.highScoreObject.activeSelf && Rocket.scoreText.gameObject.activeSelf);
        Assert.True(Rocket.startGameDetectorObject.activeSelf);

        StartRound();
        FinishRound();
        // After a round, Shop and Info replace the end screen, and their back buttons bring it
        // back along with Replay, while the detector stays hidden.
        Run("click Shop");
        Assert.False(Rocket.canvas1.gameObject.activeSelf);
        Run("click ShopBack");
        Assert.True(Rocket.canvas1.gameObject.activeSelf);
        Assert.False(Rocket.canvas2.gameObject.activeSelf);
        Run("click Info");
        Assert.False(Rocket.replayButton.gameObject.activeSelf);
        Run("click InfoBack");
        Assert.False(Rocket.infoCanvas.gameObject.activeSelf);
        Assert.True(Rocket.replayButton.gameObject.activeSelf);
        Assert.True(Rocket.endgameCanvas.gameObject.activeSelf);
        Assert.False(Rocket.startGameDetectorObject.activeSelf);
    }

    [Fact]
    public void Replay_saves_the_money_and_starts_anew_with_what_was_bought()
    {
        // Fuel bought before a round carries over to the next. Replay saves the money earned and
        // reloads 2290 fuel, and launching spends one unit at once.
        PlayerPrefs.SetInt("Money", 1000);
        Host.Start();
        Run("click MenuShop");
        Run("click Fuel");
        Run("click ShopBack");
        StartRound();
        FinishRound();
        int money = Rocket.money;
        Assert.Contains("sounds=[Button Click.wav]", Run("click Replay"));
        Assert.Equal(money, PlayerPrefs.GetInt("Money"));
        Assert.Equal(money, Rocket.money);
        Assert.Equal(2290, Rocket.fuel);
        Assert.True(Rocket.mainMenuButtonsCanvas.gameObject.activeSelf);
        StartRound();
        Assert.Equal(2289, Rocket.fuel);
    }

    [Fact]
    public void Escape_quits_the_game_and_the_host_reads_no_further()
    {
        // Host.Main reads commands from standard input, and escape sets HasQuit and stops the
        // reading. Exactly two lines are printed, and the click MenuShop that follows never opens
        // the shop. The console streams are restored in finally, so later tests use the real
        // console.
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter printed = new StringWriter();
        try
        {
            Console.SetIn(new StringReader("escape\nclick MenuShop\n"));
            Console.SetOut(printed);
            Host.Main();
        }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        Assert.True(Engine.HasQuit);
        Assert.Equal(2, printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.False(Rocket.canvas2.gameObject.activeSelf);
    }
}
