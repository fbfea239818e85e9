using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the shared dialogue text, speaker label, background and black overlay that the actions
/// write to, reachable through one static instance. A second copy destroys its own GameObject.
/// </summary>
public class UIManager : MonoBehaviour {
    public static UIManager instance = null;
    public Text dialogueTextPanel, speakerTextPanel;
    public GameObject choicePanel, messagePanel, actorPosition;
    public Image background, blackScreen;
    public Button choice1, choice2, choice3, choice4;

	// Use this for initialization
	void Awake () {
        if (instance == null) {
            instance = this;
        }
        if (instance != this) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Empties the dialogue and speaker text, used when a conversation changes so no old line stays
    /// on screen.
    /// </summary>
    public void ClearUIPanel() {
        dialogueTextPanel.text = string.Empty;
        speakerTextPanel.text = string.Empty;
    }

    /// <summary>
    /// The message panel needs an Image component for the fades to work.
    /// </summary>
    public void HideMessagePanel(float time) {
        messagePanel.GetComponent<Image>().CrossFadeAlpha(0f, time, false);
    }

    public void ShowMessagePanel(float time) {
        messagePanel.GetComponent<Image>().CrossFadeAlpha(1f, time, false);
    }
}
