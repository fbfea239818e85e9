using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Escape or Backspace opens the pause panel and sets IsPaused, which makes Conversation ignore
/// clicks until BackToGame clears it.
/// </summary>
public class PauseMenu : MonoBehaviour {

    public GameObject pausePanel;
	
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace)) {
            pausePanel.SetActive(true);
            ConverstationManager.instance.IsPaused = true;
        }
	}

    public void ToMainMenu() {
        SceneManager.LoadScene(0);
    }

    public void BackToGame() {
        pausePanel.SetActive(false);
        ConverstationManager.instance.IsPaused = false;
    }
}
