using UnityEngine;

/// <summary>
/// The save point is a conversation number, an index into ConverstationManager.conversations.
/// </summary>
public class SaveManager : MonoBehaviour {

    public static SaveManager instance = null;

    // Use this for initialization
    void Awake() {
        if (instance == null) {
            instance = this;
        }
        else if(instance != this) {
            Destroy(gameObject);
        }
        // This object is kept across scene loads, so it is there before the story scene wakes.
        DontDestroyOnLoad(gameObject);
    }

    public void SaveProgress(int number) {
        PlayerPrefs.SetInt("conversation", number);
    }

    /// <summary>
    /// 0 when nothing is saved.
    /// </summary>
    public int LoadConversationNumbNumber() {
        return PlayerPrefs.GetInt("conversation", 0);
    }

    public void DeleteProgress() {
        PlayerPrefs.DeleteKey("conversation");
    }
}
