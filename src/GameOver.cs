/*
 * Action that erases the saved progress through SaveManager.
 */
using UnityEngine;

public class GameOver : Action {

    public override void Execute() {
        SaveManager.instance.DeleteProgress();
    }
}
