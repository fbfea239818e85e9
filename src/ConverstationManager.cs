using UnityEngine;

/// <summary>
/// IsActionExecuting and IsPaused are the shared gates: while either is true, Conversation ignores clicks.
/// </summary>
public class ConverstationManager : MonoBehaviour {

    public static ConverstationManager instance = null;
    public bool IsActionExecuting;
    public bool IsPaused;
    public Conversation[] conversations;

    // Use this for initialization
    void Awake () {
        if (instance == null) {
            instance = this;
        }
        else if (instance != this){
            Destroy(gameObject);
        }
        // Needs SaveManager.instance to exist already, and the saved number must be a valid index
        // into conversations.
        ActivateConversation(SaveManager.instance.LoadConversationNumbNumber());
    }

    public void ActivateConversation(int number) {
        conversations[number].gameObject.SetActive(true);
    }
}
