/*
 * Action that opens the choice panel and gives ChoiceManager the three conversations a pick can
 * lead to.
 */
using UnityEngine;

public class Choice : Action {

	[SerializeField]
	public Conversation choicedConvercation1;
	[SerializeField]
	public Conversation choicedConversation2;
    [SerializeField]
    public Conversation choicedConversation3;

    public override void Execute() {
        ChoiceManager.instance.ShowChoices();
        ChoiceManager.instance.choicedConvercation1 = choicedConvercation1;
        ChoiceManager.instance.choicedConversation2 = choicedConversation2;
        ChoiceManager.instance.choicedConversation3 = choicedConversation3;
        // The parent Conversation is recorded so SetChoice can turn it off once the player picks.
        ChoiceManager.instance.currentConversation = this.transform.parent.GetComponent<Conversation>();
    }
}
