using UnityEngine;

/// <summary>
/// Action that stores the given conversation number as saved progress.
/// </summary>
public class SaveProgress : Action {
    
    public int conversationNumber;

    public override void Execute() {
        SaveManager.instance.SaveProgress(conversationNumber);
    }
}
