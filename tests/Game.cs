using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as example/ does, on scene 0 with nothing saved, and plays it with the
// example's commands.
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Host.Start();
    }

    protected static MAINSCRIPT Rocket => GameObject.Find("Rocket").GetComponent<MAINSCRIPT>();
    protected static Rigidbody2D RocketBody => Rocket.GetComponent<Rigidbody2D>();
    protected static float CameraSize => Rocket.theCamera.GetComponent<Camera>().orthographicSize;

    protected static string Run(string command) => Host.Run(command);
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static Rigidbody2D Body(GameObject target) => target.GetComponent<Rigidbody2D>();

    // Launches with a touch on the start detector and lifts the finger.
    protected static void StartRound()
    {
        Run("touch 540 960");
        Run("release");
    }

    // Plays the round on until the end screen; returns what the end step reported.
    protected static string FinishRound()
    {
        string status = "";
        for (int step = 0; step < 5000 && Rocket.shouldChangeMoneyValue; step++)
        {
            status = Step();
        }
        return status;
    }

    protected static string Step() => Run("wait 0.02");
}
