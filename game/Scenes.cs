/*
 * Builds the main menu and the story scene out of plain objects and wires their fields as a scene
 * file would. Register hands both builders to the scene manager, which runs one when its build
 * index is loaded. The story scene holds five conversations whose children are their steps:
 * conversation 0 ends in a two-way choice, 1 in a three-way choice, 2 and 4 lead on to 3, and 3
 * ends the game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Makes the two scenes of the build in code, as Unity's scene files would, with named placeholders for
/// art and music.
/// </summary>
public static class Scenes {

    public static void Register() {
        SceneManager.Register(0, MainMenu);
        SceneManager.Register(1, Story);
    }

    static void MainMenu() {
        Make<SaveManager>("SaveManager");
        Make<UIManager>("UIManager").blackScreen = Make<Image>("blackScreen");
        Text title = Make<Text>("title");
        title.text = "After School";
        Make<VideoFade>("VideoFade").nameOfGame = title;
        Make<Menu>("Menu");
    }

    static void Story() {
        UIManager ui = Make<UIManager>("UIManager");
        ui.background = Make<Image>("background");
        ui.messagePanel = Make<Image>("messagePanel").gameObject;
        ui.speakerTextPanel = Make<Text>("speaker");
        ui.dialogueTextPanel = Make<Text>("dialogue");
        ui.blackScreen = Make<Image>("blackScreen");

        ActorManager cast = Make<ActorManager>("ActorManager");
        // Each slot is an empty child of the actor manager at its x offset, from -1200 off the
        // left edge to 1200 off the right, with y 0.
        cast.offscreenLeft = Anchor(cast, "offscreenLeft", -1200f);
        cast.left = Anchor(cast, "left", -600f);
        cast.leftCenter = Anchor(cast, "leftCenter", -300f);
        cast.center = Anchor(cast, "center", 0f);
        cast.rightCenter = Anchor(cast, "rightCenter", 300f);
        cast.right = Anchor(cast, "right", 600f);
        cast.offscreenRight = Anchor(cast, "offscreenRight", 1200f);
        cast.actorsName = new[] { "Akumi", "Ren" };
        cast.actors = cast.actorsName.Select(name => Make<Image>(name, cast.transform)).ToArray();
        foreach (Image actor in cast.actors) {
            actor.sprite = new Sprite { name = actor.gameObject.name };
            // Actors start at the left off-screen slot's local position, x -1200; the manager sits
            // at the origin, so that is also their position in the scene.
            actor.rectTransform.localPosition = cast.offscreenLeft.localPosition;
        }

        ChoiceManager choices = Make<ChoiceManager>("ChoiceManager");
        choices.choicePanel = Make<Image>("choicePanel", choices.transform);
        choices.choice1Text = Make<Text>("choice1", choices.choicePanel.transform);
        choices.choice2Text = Make<Text>("choice2", choices.choicePanel.transform);
        choices.choicePanel.gameObject.SetActive(false);

        SoundManager sound = Make<SoundManager>("SoundManager");
        sound.efxSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource.volume = 0f;
        sound.trackList = new[] { Clip("theme"), Clip("evening"), Clip("rain") };

        // Five conversations, numbered 0 to 4 by their place in this array; the same array goes to
        // both managers, so a saved number and a load number point at the same conversation.
        Conversation[] talks = Enumerable.Range(0, 5).Select(id => Make<Conversation>("Conversation" + id)).ToArray();
        Make<ConverstationManager>("ConverstationManager").conversations = talks;
        Make<LoadManager>("LoadManager").conversations = talks.Select(talk => talk.gameObject).ToArray();
        PauseMenu pause = Make<PauseMenu>("PauseMenu");
        pause.pausePanel = new GameObject("pausePanel");
        pause.pausePanel.SetActive(false);

        // Steps made with false need no click of their own and run right after the step before
        // them, as the background and music here do.
        Step<FadeInBlack>(talks[0]);
        Step<SetBackground>(talks[0], false).background = new Sprite { name = "classroom" };
        Step<PlayMusic>(talks[0], false).clip = Clip("morning");
        Enter(talks[0], "Akumi", 2);
        Enter(talks[0], "Ren", 4);
        Say(talks[0], "Akumi", "Good morning.");
        ChangeActorSprite smile = Step<ChangeActorSprite>(talks[0]);
        smile.actorName = "Ren";
        smile.actorSprite = new Sprite { name = "Ren smiling" };
        DialogueNodeAdditive more = Step<DialogueNodeAdditive>(talks[0]);
        more.ActorName = "Akumi";
        // The dollar sign stands for a line break: the tests expect " Tired?\nLate night?"
        // appended after "Good morning.".
        more.Text = " Tired?$Late night?";
        // The tests expect choice 2 to open conversation 2.
        CustomChoice skip = Step<CustomChoice>(talks[0]);
        skip.choice1Text = "Go to class";
        skip.choice2Text = "Skip class";
        skip.choicedConvercation1 = talks[1];
        skip.choicedConversation2 = talks[2];

        Step<FadeInBlack>(talks[1]);
        Enter(talks[1], "Ren", 3);
        Say(talks[1], "Ren", "The test is today.");
        Step<ExitActor>(talks[1]).Name = "Ren";
        // The three ways lead to conversations 2, 3 and 4; the tests expect choice 3 to open 4 and
        // a number outside 1 to 3 to open none.
        Choice choice = Step<Choice>(talks[1]);
        choice.choicedConvercation1 = talks[2];
        choice.choicedConversation2 = talks[3];
        choice.choicedConversation3 = talks[4];

        Step<FadeInBlack>(talks[2]);
        Step<SetBackground>(talks[2], false).background = new Sprite { name = "street" };
        Say(talks[2], "", "It rained on the way home.");
        // Saves 3, so continuing after this point starts at the ending conversation.
        Step<SaveProgress>(talks[2], false).conversationNumber = 3;
        Step<ChangeConversation>(talks[2]).conversation = talks[3].gameObject;

        Step<FadeInBlack>(talks[3]);
        Say(talks[3], "", "The end.");
        Step<StopMusic>(talks[3], false);
        Step<FadeOutBlack>(talks[3]);
        Step<GameOver>(talks[3], false);
        // Goes back to the menu two seconds after it runs; the GameOver step before it has already
        // cleared the save, as the tests check.
        ChangeScene toMenu = Step<ChangeScene>(talks[3], false);
        toMenu.hasDelay = true;
        toMenu.delay = 2f;

        Step<FadeInBlack>(talks[4]);
        Say(talks[4], "Ren", "Let's study together.");
        Step<ChangeConversation>(talks[4]).conversation = talks[3].gameObject;

        // Ids are set and every conversation is deactivated only after all its steps exist; no
        // object is woken while the scene is being made, so no step wakes before this.
        foreach (Conversation talk in talks) {
            talk.id = System.Array.IndexOf(talks, talk);
            talk.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A null parent makes a root object, which the next scene load destroys unless it is kept
    /// across loads.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component, new() {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        return made.AddComponent<T>();
    }

    static RectTransform Anchor(Component parent, string name, float x) {
        // The cast holds because each object here is given a RectTransform as its transform.
        RectTransform anchor = (RectTransform)new GameObject(name).transform;
        anchor.parent = parent.transform;
        anchor.localPosition = new Vector3(x, 0f, 0f);
        return anchor;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>Each action is a child of its conversation, in play order.</summary>
    static T Step<T>(Conversation talk, bool needToClick = true) where T : Action, new() {
        T action = Make<T>(typeof(T).Name, talk.transform);
        action.needToClick = needToClick;
        return action;
    }

    /// <summary>
    /// Slots 1 to 5 are the visible places from left to right; the tests expect any other number to
    /// put the actor at the centre.
    /// </summary>
    static void Enter(Conversation talk, string name, int position) {
        EnterActor enter = Step<EnterActor>(talk);
        enter.Name = name;
        enter.position = position;
    }

    static void Say(Conversation talk, string actor, string text) {
        DialogueNode line = Step<DialogueNode>(talk);
        line.ActorName = actor;
        line.Text = text;
    }
}
