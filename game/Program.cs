/*
 * Runs the game as a console loop: it starts the menu scene, prints a text picture of the screen,
 * then reads one command per line until input ends or the game asks to quit. Game.Run turns each
 * command into a frame with a key held down, a run of frames for a wait, or a call on the first
 * active handler followed by one frame. The screen is printed again only after a command that was
 * understood and did something.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Console = System.Console;
using Object = UnityEngine.Object;

Game.Start();
Console.WriteLine(Game.Screen());
string line;
// Engine.quit is checked before reading, so after exit the loop ends without waiting for another
// line.
while (!Engine.quit && (line = Console.ReadLine()) != null) {
    try {
        if (Game.Run(line)) Console.WriteLine(Game.Screen());
    }
    catch (System.Exception e) {
        // Unity logs what a script throws and goes on with the next frame.
        Console.WriteLine("error: " + e.Message);
    }
}

/// <summary>
/// Does Unity's part: loads the menu scene, runs frames at 60 a second and presses what a player presses.
/// </summary>
public static class Game {
    const float Step = 1f / 60f;

    public static void Start() {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // A frame of zero length lets the pending load of scene 0 happen at its end without moving
        // the clock, so the first screen shows time 0.00.
        Engine.Frame(0f);
    }

    /// <summary>Runs one typed command; false when it is unknown, lacks its number or has nothing to press.</summary>
    public static bool Run(string line) {
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        float n = 0f;
        // The number is read with the invariant culture, so "wait 1.5" means one and a half
        // seconds on any locale; a missing or unreadable number sends the commands that need one
        // to the unknown case.
        bool number = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out n);
        switch (words.FirstOrDefault()) {
            case "click": Engine.Frame(Step, KeyCode.Mouse0); return true;
            case "space": Engine.Frame(Step, KeyCode.Space); return true;
            case "esc": Engine.Frame(Step, KeyCode.Escape); return true;
            case "backspace": Engine.Frame(Step, KeyCode.Backspace); return true;
            case "wait" when number:
                // Waits become whole frames of 1/60 s: "wait 0.5" runs 30 frames and "wait 1.1"
                // runs 66.
                for (int i = 0; i < System.Math.Round(n / Step); i++) Engine.Frame(Step);
                return true;
            case "new": return Press<Menu>(menu => menu.NewGame());
            case "continue": return Press<Menu>(menu => menu.ContinueGame());
            case "exit": return Press<Menu>(menu => menu.Exit());
            case "choose" when number: return Press<ChoiceManager>(choices => choices.SetChoice((int)n));
            case "back": return Press<PauseMenu>(pause => pause.BackToGame());
            case "menu": return Press<PauseMenu>(pause => pause.ToMainMenu());
            case "load" when number: return Press<LoadManager>(loader => loader.LoadConversation((int)n));
        }
        Console.WriteLine("unknown command: " + line);
        return false;
    }

    /// <summary>
    /// Only the first handler found among active objects is pressed, and one frame follows so the
    /// press shows in the next screen.
    /// </summary>
    static bool Press<T>(System.Action<T> press) {
        T handler = Object.FindObjectsOfType<T>().FirstOrDefault();
        if (handler == null) {
            Console.WriteLine("nothing here to press: " + typeof(T).Name);
            return false;
        }
        press(handler);
        Engine.Frame(Step);
        return true;
    }

    /// <summary>What the screen shows, in a few lines.</summary>
    public static string Screen() {
        StringBuilder screen = new StringBuilder($"scene {SceneManager.GetActiveScene().buildIndex} at {Time.time:0.00} s\n");
        foreach (Graphic g in Object.FindObjectsOfType<Graphic>()) {
            screen.Append($"  {g.gameObject.name}: alpha {g.canvasRenderer.GetAlpha():0.00}, ");
            screen.AppendLine(g is Text text ? $"\"{text.text.Replace("\n", "\\n")}\"" : $"{((Image)g).sprite?.name} at {g.rectTransform.localPosition}");
        }
        if (ChoiceManager.instance != null) screen.AppendLine("  choices " + Shown(ChoiceManager.instance.choicePanel.gameObject));
        foreach (PauseMenu pause in Object.FindObjectsOfType<PauseMenu>()) screen.AppendLine("  pause " + Shown(pause.pausePanel));
        if (SoundManager.instance != null) {
            AudioSource music = SoundManager.instance.musicSource;
            screen.AppendLine($"  music {music.clip?.name}, volume {music.volume:0.00}, {(music.isPlaying ? "playing" : "stopped")}");
        }
        return screen.Append("  saved conversation " + SaveManager.instance.LoadConversationNumbNumber()).ToString();
    }

    static string Shown(GameObject panel) => panel.activeInHierarchy ? "shown" : "hidden";
}
