using UnityEngine;
using System.Collections;

/// <summary>
/// Plays music and sound effects through two audio sources, reachable through one static instance.
/// On wake it starts a playlist loop: the first track, then every 300 s a crossfade to one of the
/// last two tracks. PlayMusic and StopMusic start the same fade coroutines, and FadeIn always waits
/// 4 s first. That delay lets a 3 s FadeOut finish before the clip is switched.
/// </summary>
public class SoundManager : MonoBehaviour {

    public static SoundManager instance = null;
    public AudioSource efxSource;
    public AudioSource musicSource;
    public AudioClip[] trackList;
    public float lowPitchRange = .95f;
    public float highPitchRange = 1.05f;

    // Use this for initialization
    void Awake() {
        if (instance == null) {
            instance = this;
        }
        else if(instance != this) {
            Destroy(gameObject);
        }
        StartCoroutine(PlayNextSong());
    }
	
    public void PlaySfx(AudioClip clip) {
        efxSource.clip = clip;
        efxSource.Play();
    }

    public void RandomizeSfx(params AudioClip[] clips) {
        // The int overload excludes the upper bound, so every clip can be picked.
        int randomIndex = Random.Range(0, clips.Length);
        // The float overload can return either bound, giving a pitch from 0.95 to 1.05 by default.
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        efxSource.pitch = randomPitch;
        efxSource.clip = clips[randomIndex];
        efxSource.Play();
    }

    public void PlayMusic(AudioClip clip) {
        // Asking for the clip already playing does nothing, so the track is not restarted.
        if(musicSource.clip == clip && musicSource.isPlaying) {
            return;
        }
        StartCoroutine(FadeIn(clip, 3f));
    }
    
    public void StopMusic() {
        StartCoroutine(FadeOut(3f));
    }

    private IEnumerator PlayNextSong()
    {
        // The first track fades in over 5 s, after FadeIn's 4 s delay.
        musicSource.clip = trackList[0];
        StartCoroutine(FadeIn(musicSource.clip, 5f));
        yield return new WaitForSeconds(300f);
        while (true)
        {
            StartCoroutine(FadeOut(3f));
            // Picks index Length-2 or Length-1. With 5 tracks, that is 3 or 4.
            AudioClip newClip = trackList[Random.Range(trackList.Length-2, trackList.Length)];
            StartCoroutine(FadeIn(newClip, 5f));
            yield return new WaitForSeconds(300f);
        }
    }

    public IEnumerator FadeOut(float FadeTime) {
        float startVolume = musicSource.volume;
        while(musicSource.volume > 0) {
            // Lowers volume at a steady rate that reaches zero in FadeTime seconds. From 1.0 over
            // 3 s at 60 fps, that is about 0.0056 per frame.
            musicSource.volume -= startVolume * Time.deltaTime / FadeTime;
            yield return null;
        }
        musicSource.Stop();
        // The last step can overshoot below zero, so volume is pinned at exactly 0.
        musicSource.volume = 0f;
    }

    public IEnumerator FadeIn(AudioClip clip, float FadeTime) {
        // This delay comes first, so a FadeOut started at the same moment has finished before the
        // clip changes.
        yield return new WaitForSeconds(4f);
        musicSource.clip = clip;
        musicSource.Play();
        // Volume climbs from its current level by 1/FadeTime per second, then is pinned at 1 to
        // remove the overshoot.
        while(musicSource.volume < 1) {
            musicSource.volume += 1 * Time.deltaTime / FadeTime;
            yield return null;
        }
        musicSource.volume = 1f;
    }
}
