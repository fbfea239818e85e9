using UnityEngine;
using System.Collections;

/// <summary>
/// Action that fades the black overlay to transparent over one second and blocks click advance for
/// that second.
/// </summary>
public class FadeInBlack : Action {

	public override void Execute() {
        DoFade();
	}

	void DoFade() {		
		UIManager.instance.blackScreen.CrossFadeAlpha(0f, 1f, false);
        StartCoroutine(BlockSkipping());
	}

    IEnumerator BlockSkipping() {
        ConverstationManager.instance.IsActionExecuting = true;
        yield return new WaitForSeconds(1f);
        ConverstationManager.instance.IsActionExecuting = false;
    }
}
