/*
 * Action that loads a scene by build index, either at once or after a set delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class ChangeScene : Action {

    public int sceneNumber;
    public bool hasDelay;
    public float delay;

    public override void Execute() {
        if (hasDelay) {
            // The coroutine waits delay seconds of scaled time before loading.
            StartCoroutine(LoadWithDelay());
        }
        else {
            SceneManager.LoadScene(sceneNumber);
        }
    }

    IEnumerator LoadWithDelay() {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(sceneNumber);
    }
}
