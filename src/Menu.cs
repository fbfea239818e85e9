using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu buttons: a new game erases saved progress before loading scene 1; continue loads scene
/// 1 with saved progress kept.
/// </summary>
public class Menu : MonoBehaviour {

	public void NewGame() {
		SaveManager.instance.DeleteProgress();
		SceneManager.LoadScene(1);
	}

	public void ContinueGame() {
		SceneManager.LoadScene(1);
	}

	public void Exit() {
		Application.Quit();
	}
}
