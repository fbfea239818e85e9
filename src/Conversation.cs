/*
 * Plays its child Action components in hierarchy order, one click at a time, and saves its id as
 * progress when it starts.
 */
using UnityEngine;

public class Conversation : MonoBehaviour {

    public int id;

    Action[] actions;
    int executedAction = 0;
	// Use this for initialization
	void Start () {
        actions = this.GetComponentsInChildren<Action>();
        SaveManager.instance.SaveProgress(id);
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0) || Input.GetButtonDown("Jump")) {
            if (!ConverstationManager.instance.IsActionExecuting && !ConverstationManager.instance.IsPaused && executedAction < actions.Length) {
                // A click runs the next action, then every following action whose needToClick is
                // false. For [dialogue, EnterActor, dialogue], one click runs the first two and
                // stops before the second dialogue.
                actions[executedAction++].Execute();
                while (executedAction < actions.Length && !actions[executedAction].needToClick) {
                    actions[executedAction++].Execute();
                }
            }
        }
	}
}
