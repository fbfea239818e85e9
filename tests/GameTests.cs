/*
 * Plays the real scenes through Game.Run commands and checks the fields, alphas and positions the
 * scripts set. Each test starts from a fresh menu scene and reaches its point either by a new game
 * and clicks or by saving a conversation number and continuing. Time moves only through wait
 * commands and the single frame each other command runs, so a test's waits are the timing it
 * checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game's own scenes with a player's commands and checks what the scripts computed.
/// </summary>
public class GameTests {

    public GameTests() {
        // Nothing of an earlier test stays, not even the objects kept across loads.
        foreach (Transform t in Object.FindObjectsOfType<Transform>()) Object.Destroy(t.gameObject);
        // Registers the scenes again and loads the menu in a zero-length frame, so each test
        // begins on scene 0.
        Game.Start();
    }

    static void Play(params string[] commands) {
        // A command that is unknown, lacks its number or finds no handler fails the test, with the
        // command as the message.
        foreach (string command in commands) Assert.True(Game.Run(command), command);
    }

    /// <summary>
    /// Writes the save straight into the preferences and presses continue, skipping the play that
    /// would reach it.
    /// </summary>
    static void ContinueAt(int conversation) {
        SaveManager.instance.SaveProgress(conversation);
        Play("continue");
    }

    static bool Active(int conversation) => ConverstationManager.instance.conversations[conversation].gameObject.activeInHierarchy;
    /// <summary>
    /// The first step of that type among the conversation and its active descendants, depth first.
    /// </summary>
    static T Step<T>(int conversation) => ConverstationManager.instance.conversations[conversation].GetComponentsInChildren<T>()[0];
    static float Alpha(Graphic graphic) => graphic.canvasRenderer.GetAlpha();
    static Image Actor(string name) => ActorManager.instance.getCharacterImageByName(name);
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void ContinueOpensTheSaveNewGameDeletesItAndExitQuits() {
        ContinueAt(2);
        Assert.True(Active(2));
        // Back to the main menu through the pause menu, then a new game opens conversation 0 and
        // clears the save, which reads back as 0.
        Play("menu", "new");
        Assert.True(Active(0));
        Assert.False(Active(2));
        Assert.Equal(0, SaveManager.instance.LoadConversationNumbNumber());
        Play("menu", "exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void IntroRevealsTheMenuBlacksItOutAt75AndShowsTheTitleFrom77() {
        Image black = UIManager.instance.blackScreen;
        Text title = Object.FindObjectsOfType<VideoFade>()[0].nameOfGame;
        Assert.Equal(0f, Alpha(title));
        Play("wait 1.1");
        Assert.Equal(0f, Alpha(black));
        Play("wait 74.4");
        // 75.5 s after the start; the third argument compares to one decimal place, so the black
        // screen is about halfway in.
        Assert.Equal(0.5f, Alpha(black), 1);
        Play("wait 2.5");
        // At 78 s the black screen is fully shown and the title is halfway in.
        Assert.Equal(1f, Alpha(black));
        Assert.Equal(0.5f, Alpha(title), 1);
    }

    [Fact]
    public void AClickRunsTheNextActionThenEachThatNeedsNoClick() {
        Play("new", "click");
        Assert.Equal("classroom", UIManager.instance.background.sprite.name);
        Assert.Equal(300f, Actor("Ren").rectTransform.localPosition.x);
        Play("click");
        Assert.Equal("", UIManager.instance.speakerTextPanel.text);
        // After the fade has had its second, Space goes on the way a click does and the speaker's
        // name appears.
        Play("wait 1", "space");
        Assert.Equal("Akumi", UIManager.instance.speakerTextPanel.text);
    }

    [Fact]
    public void DialogueTypesIntoEmptiedTextAndAdditiveAppendsWithLineBreaks() {
        Play("new", "click", "wait 1");
        Text dialogue = UIManager.instance.dialogueTextPanel;
        // Set by hand so the test can see the dialogue step empty the text before typing into it.
        dialogue.text = "old";
        Play("click");
        Assert.Equal("", dialogue.text);
        Play("click", "wait 0.5");
        Assert.Equal("Good morning.", dialogue.text);
        Play("click", "wait 1");
        Assert.Equal("Good morning. Tired?\nLate night?", dialogue.text);
    }

    [Fact]
    public void ActorsEnterAtTheirSlotsChangeSpritesAndExit() {
        Play("new", "click", "wait 0.5");
        Image akumi = Actor("Akumi"), ren = Actor("Ren");
        // Half a second after entering, Akumi stands at slot 2's x of -300 and is half faded in.
        Assert.Equal(new Vector3(-300f, -200f, 0f), akumi.rectTransform.localPosition);
        Assert.Equal(0.5f, Alpha(akumi), 1);
        Play("wait 0.5", "click", "wait 0.2");
        Assert.InRange(Alpha(ren), 0.8f, 0.9f);
        Assert.Equal("Ren", ren.sprite.name);
        Play("wait 0.1");
        Assert.Equal("Ren smiling", ren.sprite.name);
        Play("wait 0.3");
        Assert.Equal(1f, Alpha(ren));
        // Conversation 1's exit step is run directly on Ren, who is still on screen; a second
        // later Ren is fully faded out.
        Step<ExitActor>(1).Execute();
        Play("wait 1");
        Assert.Equal(0f, Alpha(ren));
        // A name with no actor gives the first actor in the list.
        Assert.Same(akumi, Actor("nobody"));
    }

    [Fact]
    public void EnterActorPutsSlotsOneToFiveLeftToRightAndAnyOtherAtTheCentre() {
        Play("new");
        EnterActor enter = Step<EnterActor>(0);
        enter.Name = "Ren";
        // Expected x for slots 0 to 6: slots 1 to 5 go from -600 to 600 in steps of 300, and 0 and
        // 6 fall back to the centre.
        float[] x = { 0f, -600f, -300f, 0f, 300f, 600f, 0f };
        for (int slot = 0; slot < x.Length; slot++) {
            enter.position = slot;
            enter.Execute();
            Assert.Equal(new Vector3(x[slot], 0f, 0f), Actor("Ren").rectTransform.localPosition);
        }
    }

    [Fact]
    public void BlackScreenFadesTakeASecondAndBlockClicks() {
        ContinueAt(3);
        Image black = UIManager.instance.blackScreen;
        Play("click", "wait 0.5");
        Assert.Equal(0.5f, Alpha(black), 1);
        // While the fade runs the manager reports an action executing.
        Assert.True(ConverstationManager.instance.IsActionExecuting);
        Play("wait 0.5");
        Assert.Equal(0f, Alpha(black));
        Assert.False(ConverstationManager.instance.IsActionExecuting);
        // The second click here starts the fade to black, which is half done half a second later.
        Play("click", "wait 1", "click", "wait 0.5");
        Assert.Equal(0.5f, Alpha(black), 1);
        Assert.True(ConverstationManager.instance.IsActionExecuting);
    }

    [Fact]
    public void CustomChoiceShowsItsLabelsAndSetChoiceOpensThatWay() {
        // Each wait lets the step before it finish; the last click reaches the two-way choice at
        // the end of conversation 0.
        Play("new", "click", "wait 1", "click", "wait 1", "click", "wait 1.5", "click");
        ChoiceManager choices = ChoiceManager.instance;
        Assert.True(choices.choicePanel.gameObject.activeInHierarchy);
        Assert.Equal("Skip class", choices.choice2Text.text);
        Play("choose 2");
        Assert.True(Active(2));
        Assert.False(Active(0));
        Assert.False(choices.choicePanel.gameObject.activeInHierarchy);
        Assert.Equal("", UIManager.instance.dialogueTextPanel.text);
        Assert.Equal(2, SaveManager.instance.LoadConversationNumbNumber());
        Play("wait 1");
        Assert.Equal(1f, Alpha(UIManager.instance.blackScreen));
        // A second after the choice Akumi is back at x -1200, and a second later fully
        // transparent.
        Assert.Equal(-1200f, Actor("Akumi").rectTransform.position.x);
        Play("wait 1");
        Assert.Equal(0f, Alpha(Actor("Akumi")));
    }

    [Fact]
    public void ChoiceOffersThreeWaysAndANumberOutsideThemOpensNone() {
        ContinueAt(1);
        Play("click", "wait 1", "click", "wait 1", "click", "click");
        Assert.True(ChoiceManager.instance.choicePanel.gameObject.activeInHierarchy);
        // 4 is outside the three ways: conversation 1 closes and no other opens, yet the panel
        // still takes a valid number afterwards.
        Play("choose 4");
        Assert.DoesNotContain(ConverstationManager.instance.conversations, talk => talk.gameObject.activeInHierarchy);
        Play("choose 3");
        Assert.True(Active(4));
    }

    [Fact]
    public void ChangeConversationMovesOnAndChangeSceneLoadsAtOnce() {
        ContinueAt(2);
        Play("click", "wait 1", "click", "wait 1");
        Assert.Equal(3, SaveManager.instance.LoadConversationNumbNumber());
        Play("click");
        Assert.True(Active(3));
        Assert.False(Active(2));
        Assert.Equal("", UIManager.instance.dialogueTextPanel.text);
        Play("wait 2");
        Assert.Equal(0f, Alpha(Actor("Ren")));
        ChangeScene change = Step<ChangeScene>(3);
        // With the delay off the load is only asked for; it happens at the end of the next frame.
        change.hasDelay = false;
        change.Execute();
        Play("wait 0.1");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void TheEndDeletesTheSaveAndReturnsToTheMenuAfterItsDelay() {
        ContinueAt(3);
        Play("click", "wait 1", "click", "wait 1", "click", "wait 1", "click", "wait 0.9");
        // The save is already deleted while scene 1 is still up; 0.1 s later the menu is back, and
        // continue opens conversation 0 because nothing is saved.
        Assert.Equal(0, SaveManager.instance.LoadConversationNumbNumber());
        Assert.Equal(1, Scene);
        Play("wait 0.1", "continue");
        Assert.True(Active(0));
    }

    [Fact]
    public void PlayMusicComesInAfterFourSecondsAndStopMusicFadesOutOverThree() {
        Play("new");
        AudioSource music = SoundManager.instance.musicSource;
        Assert.Equal("theme", music.clip.name);
        // The new track comes in between 3.9 and 4.1 s after the first click.
        Play("click", "wait 3.9");
        Assert.Equal("theme", music.clip.name);
        Play("wait 0.2");
        Assert.Equal("morning", music.clip.name);
        Play("wait 6");
        Step<StopMusic>(3).Execute();
        Play("wait 1.5");
        // StopMusic brings the volume to about half after 1.5 s and stops the source by about 3 s.
        Assert.Equal(0.5f, music.volume, 1);
        Play("wait 1.6");
        Assert.False(music.isPlaying);
        Step<PlayMusic>(0).Execute();
        Play("wait 4.1");
        Assert.True(music.isPlaying);
        Play("wait 290");
        // After almost five minutes the test expects one of the two later tracks of trackList.
        Assert.Contains(music.clip.name, new[] { "evening", "rain" });
    }

    [Fact]
    public void SoundEffectsPlayTheirClipAtAVariedPitch() {
        Play("new");
        SoundManager sound = SoundManager.instance;
        sound.PlaySfx(sound.trackList[0]);
        Assert.Same(sound.trackList[0], sound.efxSource.clip);
        Assert.True(sound.efxSource.isPlaying);
        sound.RandomizeSfx(sound.trackList[1], sound.trackList[2]);
        Assert.Contains(sound.efxSource.clip, sound.trackList.Skip(1));
        Assert.InRange(sound.efxSource.pitch, 0.95f, 1.05f);
    }

    [Fact]
    public void PauseShowsItsPanelAndBlocksClicksUntilBackToGame() {
        // Escape opens the pause panel, and the click while it is open leaves the black screen at
        // 1.
        Play("new", "esc", "click");
        GameObject panel = Object.FindObjectsOfType<PauseMenu>()[0].pausePanel;
        Assert.True(panel.activeInHierarchy);
        Assert.Equal(1f, Alpha(UIManager.instance.blackScreen));
        Play("back", "click");
        Assert.False(panel.activeInHierarchy);
        Assert.True(Alpha(UIManager.instance.blackScreen) < 1f);
        // Opened during the fade, the panel still holds clicks once the fade is over.
        Play("backspace", "wait 1", "click");
        Assert.True(panel.activeInHierarchy);
        Assert.Equal("", UIManager.instance.speakerTextPanel.text);
        Play("menu");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void MessagePanelFadesAndLoadManagerOpensAConversation() {
        Play("new");
        Image panel = UIManager.instance.messagePanel.GetComponent<Image>();
        // Fades the message panel's alpha to 0 over the given seconds, here one.
        UIManager.instance.HideMessagePanel(1f);
        Play("wait 1");
        Assert.Equal(0f, Alpha(panel));
        UIManager.instance.ShowMessagePanel(0.5f);
        Play("wait 0.5");
        Assert.Equal(1f, Alpha(panel));
        Play("load 1");
        Assert.True(Active(1));
    }
}
