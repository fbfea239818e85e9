/*
 * Runs the choice panel and the switch to whichever conversation the player picks. Choice or
 * CustomChoice actions fill in the target conversations and current conversation, then call
 * ShowChoices. A button later calls SetChoice, which activates the picked branch and deactivates
 * the current one. It then fades to black, clears the text and actors, and blocks click advance
 * for one second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChoiceManager : MonoBehaviour {

    public static ChoiceManager instance = null;
    public Image choicePanel;
    public Text choice1Text;
    public Text choice2Text;
    public Conversation choicedConvercation1;
    public Conversation choicedConversation2;
    public Conversation choicedConversation3;
    public Conversation currentConversation;
    private int choice1count;
    private int choice2count;
    private int choice3count;

    // Use this for initialization
    void Awake() {
        if (instance == null) {
            instance = this;
        }
        else if(instance != this) {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        // The panel starts fully transparent so the first ShowChoices fades it in from zero.
        choicePanel.CrossFadeAlpha(0f, 1f, false);
    }
	  
    /// <summary>
    /// Expects 1, 2 or 3. Any other number activates no branch but still turns off the current
    /// conversation and runs the rest of the transition.
    /// </summary>
    public void SetChoice(int number) {
        if(number == 1) {
            choicedConvercation1.gameObject.SetActive(true);
        }      
        if(number == 2) {
            choicedConversation2.gameObject.SetActive(true);
        }
        if (number == 3) {
            choicedConversation3.gameObject.SetActive(true);
        }
        currentConversation.gameObject.SetActive(false);
        Invoke("ExitAllActors", 1f);
        // Holds IsActionExecuting for one second so a click during the fade cannot advance the
        // newly activated conversation.
        StartCoroutine(BlockSkipping());
        // The black screen is activated before fading so the 1 s fade to opaque is visible.
        UIManager.instance.blackScreen.gameObject.SetActive(true);
        UIManager.instance.blackScreen.CrossFadeAlpha(1f, 1f, false);
        UIManager.instance.ClearUIPanel();
        HideChoices();
    }

    public void ShowChoices() {
        choicePanel.gameObject.SetActive(true);
        choicePanel.CrossFadeAlpha(1f, 1f, false);
    }

    public void HideChoices() {
        choicePanel.gameObject.SetActive(false);
        // Alpha drops to 0 so the next ShowChoices fade starts from transparent.
        choicePanel.CrossFadeAlpha(0f, 1f, false);
    }

    private void ExitAllActors() {
        for (int i = 0; i < ActorManager.instance.actors.Length; i++) {
            ActorManager.instance.getCharacterImageByName(ActorManager.instance.actorsName[i]).CrossFadeAlpha(0f, 1f, false);
            ActorManager.instance.getCharacterImageByName(ActorManager.instance.actorsName[i]).rectTransform.position = ActorManager.instance.offscreenLeft.position;
        }
    }

    /// <summary>
    /// Conversation ignores clicks while IsActionExecuting is true, so this coroutine pauses input
    /// for exactly one second.
    /// </summary>
    private IEnumerator BlockSkipping() {
        ConverstationManager.instance.IsActionExecuting = true;
        yield return new WaitForSeconds(1f);
        ConverstationManager.instance.IsActionExecuting = false;
    }
}
