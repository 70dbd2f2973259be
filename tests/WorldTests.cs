/*
 * Checks the scene's moving objects: the helicopters, the plane, the UP boost, the particles, the
 * sky and the end-screen effects. PlacedFrom drops an object a chosen distance below the rocket
 * and steps once, so the returned offset shows whether the object was left alone or placed again
 * above the rocket. AssertHeight then checks that offset against the expected band. Ranges allow
 * about 0.1 of slack for drift during the step.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Game
{
    // Puts the object below the rocket and returns where one step placed it, from where the rocket was.
    private static Vector3 PlacedFrom(GameObject target, float below)
    {
        // The offset is measured from where the rocket was before the step, so any rocket movement
        // during the step is included in it.
        Vector3 rocket = Rocket.transform.position;
        target.transform.position = rocket - new Vector3(0, below, 0);
        Step();
        return target.transform.position - rocket;
    }

    // Low to high above the rocket, or 2 to 14 when placed more than 6 to the side (before the step's drift).
    private static void AssertHeight(GameObject target, Vector3 placed, float low, float high)
    {
        // Subtracting one step of the object's drift recovers the x it was placed at. More than 6
        // to either side, the band is 2 to 14 instead of low to high, each widened by 0.1.
        bool side = System.Math.Abs(placed.x - Body(target).velocity.x * Time.deltaTime) > 6;
        Assert.InRange(placed.y, side ? 1.9f : low, side ? 14.1f : high);
    }

    [Fact]
    public void Helicopters_drift_by_their_facing_with_flapping_and_spinning_rotors()
    {
        // Helicopter drifts left and Helicopter2 drifts right. The back rotor spins at 10, the
        // main rotor's x scale drops by 0.09 each step, and its local height is 0.7 after one
        // second.
        HelicopterRotors helicopter = Find("Helicopter").GetComponent<HelicopterRotors>();
        Assert.True(Body(helicopter.gameObject).velocity.x < 0);
        Assert.True(Body(Find("Helicopter2")).velocity.x > 0);
        Assert.Equal(10f, Body(helicopter.backRotor).angularVelocity);
        float flap = helicopter.mainRotor.transform.localScale.x;
        Quaternion turn = helicopter.backRotor.transform.rotation;
        Step();
        Assert.Equal(flap - 0.09f, helicopter.mainRotor.transform.localScale.x, 4);
        Run("wait 1");
        Assert.NotEqual(turn.z, helicopter.backRotor.transform.rotation.z);
        Assert.Equal(0.7f, helicopter.mainRotor.transform.localPosition.y, 3);
    }

    [Fact]
    public void A_helicopter_left_below_is_placed_again_above_the_rocket_further_while_zoomed_out()
    {
        GameObject helicopter = Find("Helicopter"), turned = Find("Helicopter2");
        // Left 6.5 below, each helicopter is placed 11 to 20 above the rocket, or lower when far
        // to the side: Helicopter 0 to 10 to the right, Helicopter2 0 to 10 to the left. Left 5.5
        // below, it stays where it was.
        for (int placement = 0; placement < 20; placement++)
        {
            Vector3 placed = PlacedFrom(helicopter, 6.5f);
            AssertHeight(helicopter, placed, 10.9f, 20.1f);
            Assert.InRange(placed.x, -0.1f, 10.1f);
            Assert.InRange(PlacedFrom(turned, 6.5f).x, -10.1f, 0.1f);
        }
        Assert.InRange(PlacedFrom(helicopter, 5.5f).y, -5.6f, -5.4f);

        // While zoomed out the limit grows: an object 20.5 below is left alone, and one 21.5 below
        // is placed 21 to 30 above.
        Rocket.shouldOrthographicallyZoomOut = true;
        Assert.InRange(PlacedFrom(helicopter, 20.5f).y, -20.6f, -20.4f);
        for (int placement = 0; placement < 20; placement++)
        {
            AssertHeight(helicopter, PlacedFrom(helicopter, 21.5f), 20.9f, 30.1f);
        }
    }

    [Fact]
    public void A_hit_pushes_the_helicopter_away_and_lets_it_fall_and_armor_pushes_harder()
    {
        HelicopterRotors helicopter = Find("Helicopter").GetComponent<HelicopterRotors>();
        // Placed at (1, 0.5), the helicopter plays the hit sound. A step later, it and both rotors
        // fall with gravity scale 1 and move right faster than 5.
        helicopter.transform.position = new Vector3(1, 0.5f, 0);
        Assert.Contains("sounds=[Metal Hit 1.wav]", Step());
        Step();
        foreach (GameObject part in new[] { helicopter.gameObject, helicopter.mainRotor, helicopter.backRotor })
        {
            Assert.Equal(1f, Body(part).gravityScale);
            Assert.True(Body(part).velocity.x > 5);
        }
        // GetAwayForce is 500 for a hit and 1000 when the rocket's armor is active.
        Assert.Equal(500f, helicopter.GetAwayForce);

        Rocket.armor.SetActive(true);
        helicopter.transform.position = new Vector3(1, 0.5f, 0);
        Step();
        Assert.Equal(1000f, helicopter.GetAwayForce);

        // With the rocket at height 701, one step removes the HelicopterRotors component.
        Rocket.transform.position = new Vector3(0, 701, 0);
        Step();
        Assert.Null(helicopter.GetComponent<HelicopterRotors>());
    }

    [Fact]
    public void The_plane_drifts_is_placed_again_and_a_hit_pushes_it_away()
    {
        // The plane drifts left, and its rotor's y scale drops by 0.15 each step. It is placed
        // again within the same bands as a helicopter. A hit at (-1, 0.5) plays its own sound,
        // pushes it left faster than 5 and makes the rotor fall.
        PlaneRotor plane = Find("Plane").GetComponent<PlaneRotor>();
        Assert.True(Body(plane.gameObject).velocity.x < 0);
        float flap = plane.mainRotor.transform.localScale.y;
        Step();
        Assert.Equal(flap - 0.15f, plane.mainRotor.transform.localScale.y, 4);
        AssertHeight(plane.gameObject, PlacedFrom(plane.gameObject, 6.5f), 10.9f, 20.1f);
        Rocket.shouldOrthographicallyZoomOut = true;
        Assert.InRange(PlacedFrom(plane.gameObject, 20.5f).y, -20.6f, -20.4f);
        AssertHeight(plane.gameObject, PlacedFrom(plane.gameObject, 21.5f), 20.9f, 30.1f);

        plane.transform.position = new Vector3(-1, 0.5f, 0);
        Assert.Contains("sounds=[Metal Hit 2.wav]", Step());
        Step();
        Assert.Equal(1f, Body(plane.mainRotor).gravityScale);
        Assert.True(Body(plane.gameObject).velocity.x < -5);
    }

    [Fact]
    public void A_visible_UP_boost_throws_the_rocket_up_once_and_zooms_out_and_back()
    {
        StartRound();
        Run("wait 13");
        // Thirteen seconds into the round, the test waits until no zoom-out is running, so later
        // checks of shouldOrthographicallyZoomOut start from false.
        for (int step = 0; step < 1000 && Rocket.shouldOrthographicallyZoomOut; step++)
        {
            Step();
        }
        GameObject boost = Find("UPBoost");
        int visible = 0;
        // Each placement puts the boost 11 to 17 above the rocket and -7 to 6 across. It shows in
        // 10 to 40 of at least 100 placements, and the loop runs on until the last one shows. A
        // hidden boost touching the rocket plays no sound and starts no zoom.
        for (int placement = 0; placement < 100 || !boost.GetComponent<SpriteRenderer>().enabled; placement++)
        {
            Vector3 placed = PlacedFrom(boost, 7);
            Assert.InRange(placed.y, 10.9f, 17.1f);
            Assert.InRange(placed.x, -7.1f, 6.1f);
            if (boost.GetComponent<SpriteRenderer>().enabled)
            {
                visible++;
                continue;
            }
            boost.transform.position = Rocket.transform.position;
            Assert.DoesNotContain("UP Sound", Step());
            Assert.False(Rocket.shouldOrthographicallyZoomOut);
        }
        Assert.InRange(visible, 10, 40);

        // A shown boost raises the vertical speed by about 4 and records the current camera size
        // to return to. After moving off and back, it does not fire again.
        boost.transform.position = Rocket.transform.position;
        float rise = RocketBody.velocity.y;
        Assert.Contains("UP Sound.wav", Step());
        Assert.InRange(RocketBody.velocity.y - rise, 3.94f, 4.06f);
        Assert.Equal(CameraSize, Rocket.orthographicSizeToReturnTo);
        boost.transform.position = Rocket.transform.position + new Vector3(0, 3, 0);
        Step();
        boost.transform.position = Rocket.transform.position;
        Assert.DoesNotContain("UP Sound", Step());
        boost.transform.position = Rocket.transform.position + new Vector3(0, 1000, 0);

        // During the zoom-out the speed stays above 6.5, and the camera widens to about 14.1. It
        // then comes back to within 0.17 of the recorded size, after which the speed is 6 again.
        float widest = 0;
        for (int step = 0; step < 1000 && Rocket.shouldOrthographicallyZoomOut; step++)
        {
            Step();
            widest = System.Math.Max(widest, CameraSize);
            Assert.True(!Rocket.shouldOrthographicallyZoomOut || Rocket.speed > 6.5f);
        }
        Assert.InRange(widest, 14f, 14.2f);
        Assert.InRange(CameraSize, Rocket.orthographicSizeToReturnTo - 0.17f, Rocket.orthographicSizeToReturnTo);
        Step();
        Assert.Equal(6f, Rocket.speed, 3);
    }

    [Fact]
    public void Particles_are_placed_ahead_of_the_rocket_and_pushed_down_once()
    {
        // Left 6 below, the spawner is placed 2 to 20 above and within 10 across. On launch, its
        // vertical speed lands between -770 * 0.02 = -15.4 and -280 * 0.02 = -5.6, and one second
        // later it is unchanged.
        GameObject spawner = Find("ParticleSpawner");
        for (int placement = 0; placement < 20; placement++)
        {
            Vector3 placed = PlacedFrom(spawner, 6);
            Assert.InRange(placed.y, 2f, 20f);
            Assert.InRange(placed.x, -10f, 10f);
        }
        StartRound();
        float fall = Body(spawner).velocity.y;
        Assert.InRange(fall, -770 * 0.02f, -280 * 0.02f);
        Run("wait 1");
        Assert.Equal(fall, Body(spawner).velocity.y);
    }

    [Fact]
    public void The_sky_follows_the_rocket_and_goes_with_the_backdrops_10_seconds_after_launch()
    {
        SkyEffectFollowRocket sky = Find("Sky").GetComponent<SkyEffectFollowRocket>();
        // A touch held at x 1000 steers the rocket right, and the sky keeps the rocket's x. The
        // ground still shows 9.9 seconds after launch; by 10.1, the ground and all four backdrops
        // are hidden and the Sky object is gone.
        Run("touch 540 960");
        Run("touch 1000 960");
        Run("wait 1");
        Assert.True(Rocket.transform.position.x > 1);
        Assert.Equal(Rocket.transform.position.x, sky.transform.position.x);
        Run("wait 8.9");
        Assert.True(sky.ground.activeSelf);
        Run("wait 0.2");
        foreach (GameObject gone in new[] { sky.ground, sky.back0, sky.back1, sky.back2, sky.back3 })
        {
            Assert.False(gone.activeSelf);
        }
        Assert.Null(Find("Sky"));
    }

    [Fact]
    public void The_score_effects_spin_in_opposite_directions_and_back_spins_them_again()
    {
        // One step after the end screen appears, the two effects spin at 1 and -0.7; going to the
        // shop and back doubles each, to 2 and -1.4.
        StartRound();
        FinishRound();
        Step();
        Assert.Equal(1f, Body(Rocket.scoreBackEffect1).angularVelocity, 4);
        Assert.Equal(-0.7f, Body(Rocket.scoreBackEffect2).angularVelocity, 4);
        Run("click Shop");
        Run("click ShopBack");
        Assert.Equal(2f, Body(Rocket.scoreBackEffect1).angularVelocity, 4);
        Assert.Equal(-1.4f, Body(Rocket.scoreBackEffect2).angularVelocity, 4);
    }
}
