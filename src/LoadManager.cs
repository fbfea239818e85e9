using UnityEngine;

/// <summary>
/// Turns on the conversation object at the given array index.
/// </summary>
public class LoadManager : MonoBehaviour {

    public GameObject[] conversations;

    public void LoadConversation(int id) {
        conversations[id].SetActive(true);
    }
}
