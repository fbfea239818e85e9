/*
 * Two-option version of Choice that also writes the button labels into ChoiceManager's text fields
 * before the player picks.
 */
using UnityEngine;
using UnityEngine.UI;
public class CustomChoice : Action {

    [SerializeField]
    public Conversation choicedConvercation1;
    [SerializeField]
    public Conversation choicedConversation2;
    [SerializeField]
    public string choice1Text;
    [SerializeField]
    public string choice2Text;

    public override void Execute() {
        ChoiceManager.instance.ShowChoices();
        ChoiceManager.instance.choicedConvercation1 = choicedConvercation1;
        ChoiceManager.instance.choicedConversation2 = choicedConversation2;
        // Only the first two targets are set, so choicedConversation3 keeps whatever an earlier
        // Choice left there.
        ChoiceManager.instance.choice1Text.text = choice1Text;
        ChoiceManager.instance.choice2Text.text = choice2Text;
        ChoiceManager.instance.currentConversation = this.transform.parent.GetComponent<Conversation>();
    }
}
