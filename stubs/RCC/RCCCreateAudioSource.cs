// Stand-in for RCC's audio source helper: a child object with a set-up AudioSource (no sound device here).
using UnityEngine;

public class RCCCreateAudioSource : MonoBehaviour
{
    // destroyAfterFinished is not acted on: the clips have no length here and the one caller passes false.
    public static AudioSource NewAudioSource(GameObject go, string audioName, float minDistance, float maxDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
    {
        GameObject child = new GameObject { name = audioName };
        child.transform.parent = go.transform;
        child.transform.localPosition = Vector3.zero;
        AudioSource source = child.AddComponent<AudioSource>();
        source.minDistance = minDistance;
        source.maxDistance = maxDistance;
        source.volume = volume;
        source.clip = audioClip;
        source.loop = loop;
        if (playNow)
            source.Play();
        return source;
    }
}
