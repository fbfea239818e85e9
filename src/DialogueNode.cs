using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Action that shows the speaker's name and types the line into the dialogue panel one character at
/// a time, replacing any earlier text.
/// </summary>
public class DialogueNode : Action {

	public string ActorName;
	[TextArea(1, 5)]
	public string Text;
    public bool darkenAllOtherCharacters;
    
	private int latterCounter = 0;
	private float timeBetweenTap = 0.01f;	

	public override void Execute() {
		UIManager.instance.speakerTextPanel.text = ActorName;
		StartCoroutine(TapText());
	}

	IEnumerator TapText() {
        // Set for the whole typing run, so clicks cannot start the next action until the last
        // character appears.
        ConverstationManager.instance.IsActionExecuting = true;
        Text message = UIManager.instance.dialogueTextPanel;
		message.text = string.Empty;
		while(latterCounter < Text.Length) {
			// About 0.01 s per character, though the wait lasts at least one frame.
			yield return new WaitForSeconds(timeBetweenTap);
			message.text += Text[latterCounter++];
		}
        ConverstationManager.instance.IsActionExecuting = false;
    }
}
