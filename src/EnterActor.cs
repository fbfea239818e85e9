/*
 * Action that puts the named actor at one of five stage anchors and fades the image in over one
 * second. Because needToClick is false, it runs in the same click as the action before it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterActor : Action {
		
	public string Name;
	public int position;

	void Awake() {
		needToClick = false;
	}
	public override void Execute() {
		Image actorImage = ActorManager.instance.getCharacterImageByName (Name);
		// A zero-duration fade makes the image invisible at once, so the move to the new spot is
		// not seen.
		actorImage.CrossFadeAlpha (0f, 0f, false);
		actorImage.rectTransform.localPosition = GetRectPosition (position);
		actorImage.CrossFadeAlpha (1f, 1f, false);

        // This one actor is shifted 200 units down from the anchor, so it sits lower than the
        // others.
        if(Name == "Akumi") {
            Vector3 localPosition = actorImage.rectTransform.localPosition;
            localPosition.y -= 200f;
            actorImage.rectTransform.localPosition = localPosition;
        }
	}

	/// <summary>
	/// Positions run from 1 at left to 5 at right. Any other value, such as 0 or 6, uses center.
	/// </summary>
	Vector3 GetRectPosition(int pos) {
		if (pos == 1) return ActorManager.instance.left.localPosition;
		if (pos == 2) return ActorManager.instance.leftCenter.localPosition;
		if (pos == 3) return ActorManager.instance.center.localPosition;
		if (pos == 4) return ActorManager.instance.rightCenter.localPosition;
		if (pos == 5) return ActorManager.instance.right.localPosition;
		return ActorManager.instance.center.localPosition;
	}
}
