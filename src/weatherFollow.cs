/*
 * Keeps the rain effect at target plus offset and plays a non-positional rain sound. The sound is
 * muted whenever the time scale or the mixer volume is zero.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class weatherFollow : MonoBehaviour {
	public Transform target;
	public Vector3 offset;
	public AudioClip rainSoundclip;

	private AudioSource rainaudio;
	void Start () {
		rainaudio = RCCCreateAudioSource.NewAudioSource (gameObject, "Rain", 10, 20, 1, rainSoundclip, true, true, false);
		rainaudio.spatialBlend = 0;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = target.position + offset;

		if (TimeManager.scale != 0 && PersistentAudioSettings.MixerVolume != 0)
			rainaudio.volume = 1;
		else
			rainaudio.volume = 0;
	}
}
