using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opening sequence: it reveals the scene from black, fades back to black at 75 s, then fades the
/// game title in from 77 s.
/// </summary>
public class VideoFade : MonoBehaviour {

    public Text nameOfGame;
	// Use this for initialization
	void Awake () {
        // The title is made invisible at once so it can be faded in later.
        nameOfGame.CrossFadeAlpha(0f, 0f, false);
	}

    void Start() {        
        UIManager.instance.blackScreen.CrossFadeAlpha(0f, 1f, false);
        Invoke("FadeAfter", 75f);
        // The black fade started at 75 s lasts 1 s, so the title's 2 s fade begins a second after
        // the screen is fully dark.
        Invoke("FadeInNameOfGame", 77f);
    }

    void FadeAfter() {
        UIManager.instance.blackScreen.CrossFadeAlpha(1f, 1f, false);
    }

    void FadeInNameOfGame() {
        nameOfGame.CrossFadeAlpha(1f, 2f, false);
    }
}
