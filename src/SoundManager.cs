/*
 * Plays sound clips by index on five audio sources and controls the background music, with static
 * mute flags. Awake registers the instance in obj, and Start plays music unless ismutemusic is
 * set. Every clip request goes through Play, which does nothing while ismutesound is set.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager obj;
	public static bool ismutemusic, ismutesound;
	public AudioSource source1, source2, source3, music, bike;
	public AudioClip[] clips1, clips2, clips3, bikeClips;

	void Awake () {
		obj = this;
	}

	void Start () {
		if (!ismutemusic)
			EnableMusic ();
	}

	void Play (AudioSource source, AudioClip[] clips, int i, float delay) {
		if (ismutesound)
			return;
		// i must be a valid index into the matching clip array.
		source.clip = clips [i];
		source.PlayDelayed (delay);
	}

	public void PlaySource1Clip (int i, float delay) {
		Play (source1, clips1, i, delay);
	}

	public void PlaySource2Clip (int i, float delay) {
		Play (source2, clips2, i, delay);
	}

	// The label only tells what the sound is for.
	public void PlaySource3Clip (int i, float delay, string label) {
		Play (source3, clips3, i, delay);
	}

	public void playBikeSound (int i, float delay, bool loop) {
		bike.loop = loop;
		Play (bike, bikeClips, i, delay);
	}

	public void stopBikeSound () {
		bike.Stop ();
	}

	public void StopBgM () {
		music.Stop ();
	}

	public void EnableMusic () {
		music.mute = false;
		if (!music.isPlaying)
			music.Play ();
	}

	public void EnableSounds () {
		source1.mute = source2.mute = source3.mute = false;
	}
}
