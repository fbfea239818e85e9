using UnityEngine;

/// <summary>
/// Action that replaces the sprite on the shared background image.
/// </summary>
public class SetBackground : Action {

    public Sprite background;
	public override void Execute () {
        UIManager.instance.background.sprite = background;
	}
}
