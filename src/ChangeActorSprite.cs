/*
 * Dialogue action that swaps an actor's sprite. It dims the image to 0.8 alpha, then swaps the
 * sprite and fades back to full opacity.
 */
using UnityEngine;

public class ChangeActorSprite : Action {
	public string actorName;
	public Sprite actorSprite;
	private float fadeTime = 0.25f;
	private float crossFadeValue = 0.8f;

	void Awake() {
		needToClick = false;
	}
	public override void Execute() {
		FadeOut ();
		// Both calls fire 0.25 s later, once the dim has finished, so the swap and the fade back
		// start together.
		Invoke ("ChangeSprite", fadeTime);
		Invoke ("FadeIn", fadeTime);
	}

	void ChangeSprite() {
		ActorManager.instance.getCharacterImageByName (actorName).sprite = actorSprite;
	}

	void FadeIn() {
		ActorManager.instance.getCharacterImageByName (actorName).CrossFadeAlpha (1f, fadeTime, false);
	}

	void FadeOut()  {
		ActorManager.instance.getCharacterImageByName (actorName).CrossFadeAlpha (crossFadeValue, fadeTime, false);
	}
}
