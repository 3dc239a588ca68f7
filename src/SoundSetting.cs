/*
 * Binds two toggles to MasterAudio's persisted mixer and music volumes. Start turns a toggle off
 * when its volume is 0, and changing a toggle sets the volume to 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;

using DarkTonic.MasterAudio;

public class SoundSetting : MonoBehaviour {
	
	public Toggle music;

	public Toggle sound;
	void Start () 
	{

		// Only a volume of exactly 0 counts as off; any other level leaves the toggle as set in
		// the scene.
		if(PersistentAudioSettings.MixerVolume == 0)
		{
			sound.isOn = false;
		}

		if(PersistentAudioSettings.MusicVolume == 0)
		{
			music.isOn = false;
		}
	}
	
	public void OnSound(bool ison)
	{
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
        }
	}

	public void OnMusic(bool ison)
	{
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0;
        }
	}
}
