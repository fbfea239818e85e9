using UnityEngine;
using System.Collections;

/// <summary>
/// Action that fades the black overlay to opaque over one second and blocks click advance until the
/// fade is done.
/// </summary>
public class FadeOutBlack : Action {

	public bool disableBlackScreen;

	public override void Execute() {
        DoFade();
	}

	void DoFade() {
		UIManager.instance.blackScreen.CrossFadeAlpha(1f, 1f, false);
        StartCoroutine(BlockSkipping());
    }
    
	IEnumerator BlockSkipping() {
        ConverstationManager.instance.IsActionExecuting = true;
        yield return new WaitForSeconds(1f);
        ConverstationManager.instance.IsActionExecuting = false;
    }
}
