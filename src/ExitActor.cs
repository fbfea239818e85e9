using UnityEngine;
using UnityEngine.UI;

public class ExitActor : Action {

    public bool fromLeftSide;
    public bool fromRightSide;

    public string Name;
	 
	/// <summary>
	/// Fades the actor to transparent over 1 s.
	/// </summary>
	public override void Execute() {
        base.Execute();
        Image temp = ActorManager.instance.getCharacterImageByName(Name);
		temp.CrossFadeAlpha (0f, 1f, false);
	}
}
