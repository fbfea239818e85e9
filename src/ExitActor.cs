using UnityEngine;

/// <summary>
/// Action that fades the named actor to transparent over one second, leaving its position as it is.
/// </summary>
public class ExitActor : Action {

    public bool fromLeftSide;
    public bool fromRightSide;

    public string Name;
	 
	public override void Execute() {
        base.Execute();
        ActorManager.instance.getCharacterImageByName(Name).CrossFadeAlpha (0f, 1f, false);
	}
}
