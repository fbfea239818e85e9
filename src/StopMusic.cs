using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Action that asks SoundManager to fade the music out over 3 s. It also holds a coroutine that
/// eases the volume toward zero over attenuationTime, then stops the music and resets the volume to
/// 1.
/// </summary>
public class StopMusic : Action {

	public bool isAttenuation;
	public float attenuationTime;
	public float elapsedTime;

	public override void Execute() {		
		SoundManager.instance.StopMusic();
	}

	IEnumerator StopWithAttenuation() {		
		while(elapsedTime < attenuationTime) {
			// Each step Lerp covers a share of the remaining volume equal to 3 × deltaTime /
			// attenuationTime, so the volume falls quickly at first and then more slowly.
			SoundManager.instance.musicSource.volume = Mathf.Lerp(SoundManager.instance.musicSource.volume, 0, (Time.deltaTime / attenuationTime) * 3f);
			yield return new WaitForSeconds(Time.deltaTime);
			elapsedTime += Time.deltaTime;
		}
		SoundManager.instance.StopMusic();
		SoundManager.instance.musicSource.volume = 1f;
	}
}
