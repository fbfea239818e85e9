using UnityEngine;
using System.Security.Policy;

/// <summary>
/// SoundManager ignores the request if this clip is already playing.
/// </summary>
public class PlayMusic : Action {

	public AudioClip clip;

	public override void Execute() {		
		SoundManager.instance.PlayMusic(clip);
	}
}
