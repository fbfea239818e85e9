/*
 * Action that ends the current conversation and starts another: it clears the text panels,
 * activates the target, and clears the stage of actors after a second.
 */
using UnityEngine;

public class ChangeConversation : Action {

	public GameObject conversation;

	public override void Execute() {
        UIManager.instance.ClearUIPanel();
        conversation.SetActive(true);
        Invoke("ExitAllActors", 1f);
        // Turns off the parent conversation object so its Update stops reading clicks.
        transform.parent.gameObject.SetActive(false);
	}

    private void ExitAllActors() {
        for (int i = 0; i < ActorManager.instance.actors.Length; i++)
        {
            ActorManager.instance.getCharacterImageByName(ActorManager.instance.actorsName[i]).CrossFadeAlpha(0f, 1f, false);
            // Parking every image at offscreenLeft means later entrances start from a known
            // off-stage spot.
            ActorManager.instance.getCharacterImageByName(ActorManager.instance.actorsName[i]).rectTransform.position = ActorManager.instance.offscreenLeft.position;
        }
    }
}
