/*
 * Holds the actor portrait images and the screen anchors they move between, reachable through one
 * static instance so actions can find an image by actor name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActorManager : MonoBehaviour {

    public static ActorManager instance = null;
    public RectTransform offscreenLeft, offscreenRight, left, leftCenter, center, right, rightCenter;
    public Image[] actors;
    public string[] actorsName;
    
    // Use this for initialization
    void Awake () {
        if (instance == null) {
            instance = this;
        }
        if (instance != this) {
            Destroy(gameObject);
        }
    }
	
	public Image getCharacterImageByName(string name) {
		for (int i = 0; i < actors.Length; i++)
		{
			if(actorsName[i] == name) { 
                return actors[i];
            }
		}
        // An unknown name falls back to the first image; the loop also assumes actorsName has at
        // least as many entries as actors.
        return actors[0];
    }
}
