/*
 * Like DialogueNode, but it appends to the existing dialogue text instead of clearing it, types
 * more slowly, and turns each "$" into a line break.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DialogueNodeAdditive : Action {

	public string ActorName;
	[TextArea(1, 5)]
	public string Text;
    public bool darkenAllOtherCharacters;

	private int latterCounter = 0;
	private float timeBetweenTap = 0.04f;	

	public override void Execute() {
		UIManager.instance.speakerTextPanel.text = ActorName;
		StartCoroutine(TapText());
	}

	IEnumerator TapText() {
        ConverstationManager.instance.IsActionExecuting = true;
        Text message = UIManager.instance.dialogueTextPanel;
		// Replace runs before typing, so the stored Text already holds real newlines when the
		// characters are appended.
		Text = Text.Replace ("$", "\n");
		while(latterCounter < Text.Length) {
			yield return new WaitForSeconds(timeBetweenTap);
			message.text += Text[latterCounter++];
		}
        ConverstationManager.instance.IsActionExecuting = false;
    }
}
