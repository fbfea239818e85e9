using UnityEngine;

/// <summary>
/// One step of a Conversation. Steps that need no click run right after the one before them.
/// </summary>
public class Action : MonoBehaviour {

    public bool needToClick = true;

    public virtual void Execute() {
    }
}
