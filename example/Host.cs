// The host's part that Unity plays on a phone: it boots the engine on scene 0, then turns each typed
// command into a touch, a click or a key, runs the steps and prints one status line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        Console.WriteLine(Status());
        string line;
        // The loop ends when a step calls Application.Quit or when input runs out, since ReadLine
        // gives null at its end.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Start() => Engine.Boot(Scene0.Build);

    // touch X Y, release, click NAME, slide V, escape, wait S: each runs at least one step.
    public static string Run(string command)
    {
        // Runs of spaces count as one; a blank line leaves words empty, so FirstOrDefault gives
        // null and the default case answers, while a command missing its argument throws on
        // words[1].
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string note = "";
        int steps = 1;
        switch (words.FirstOrDefault())
        {
            case "touch":
                Input.TouchAt(Number(words[1]), Number(words[2]));
                break;
            case "release":
                Input.Release();
                break;
            case "click":
                // Find sees only objects active in the hierarchy, so a button on a hidden canvas
                // gives null here and the command only notes it, still running its one step.
                Button button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (button == null)
                {
                    note = "no button " + words[1] + " is shown; ";
                }
                else
                {
                    button.onClick.Invoke();
                }
                break;
            case "slide":
                Slider slider = GameObject.Find("Slider")?.GetComponent<Slider>();
                if (slider == null)
                {
                    note = "the slider is not shown; ";
                }
                else
                {
                    slider.value = Number(words[1]);
                }
                break;
            case "escape":
                Input.PressKey(KeyCode.Escape);
                break;
            case "wait":
                // Seconds become steps of Time.deltaTime: wait 1 gives round(1 / 0.02) = 50 steps,
                // and wait 0.005 rounds to 0, which Max lifts to 1.
                steps = Math.Max(1, (int)Math.Round(Number(words[1]) / Time.deltaTime));
                break;
            default:
                note = "unknown command; ";
                break;
        }
        // Checking HasQuit on each pass stops a long wait at the step that quits.
        for (int i = 0; i < steps && !Engine.HasQuit; i++)
        {
            Engine.Step();
        }
        return note + Status();
    }

    public static string Status()
    {
        // Needs an active object named Rocket carrying MAINSCRIPT, since Find gives null
        // otherwise.
        MAINSCRIPT rocket = GameObject.Find("Rocket").GetComponent<MAINSCRIPT>();
        // The first shown canvas in this order wins: info, shop, end, menu; with none of them
        // shown the player is in the game.
        string screen = rocket.infoCanvas.gameObject.activeSelf ? "info" : rocket.canvas2.gameObject.activeSelf ? "shop"
            : rocket.endgameCanvas.gameObject.activeSelf ? "end" : rocket.mainMenuButtonsCanvas.gameObject.activeSelf ? "menu" : "game";
        string status = string.Format(CultureInfo.InvariantCulture,
            "t={0:0.00} height={1:0.00} speed={2:0.00} score={3} fuel={4} money={5} high={6} camera={7:0.00} screen={8} sounds=[{9}] ads={10}",
            Time.time, rocket.transform.position.y, rocket.GetComponent<Rigidbody2D>().velocity.magnitude, rocket.scoreText.text, rocket.fuel,
            rocket.money, rocket.highScoreObject.GetComponent<Text>().text, rocket.theCamera.GetComponent<Camera>().orthographicSize, screen,
            string.Join(", ", Engine.Sounds), Engine.Ads);
        // Clearing after the read makes each status list only the sounds and ads since the
        // previous one.
        Engine.Sounds.Clear();
        Engine.Ads = 0;
        return status;
    }

    /// <summary>
    /// The invariant culture reads 0.5 the same under any locale; text that is not a number throws.
    /// </summary>
    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
