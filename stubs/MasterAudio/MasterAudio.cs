// Stand-in for MasterAudio (DarkTonic.MasterAudio), the sound manager: no sound device here; each call writes a console line and the playing playlist and clip are kept.
using System;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        // The playing playlist and clip, null when stopped.
        public static string PlaylistName { get; private set; }
        public static string ClipName { get; private set; }

        static MasterAudio()
        {
            Host.Cleared += () => PlaylistName = ClipName = null;
        }

        static bool SoundOn => PersistentAudioSettings.MixerVolume != 0;
        static bool MusicOn => PersistentAudioSettings.MusicVolume != 0;

        static void Log(string text) => Console.WriteLine("MasterAudio: " + text);

        /// <summary>
        /// Nothing plays here and volumePercentage, pitch and delaySoundTime are ignored, unlike
        /// MasterAudio, which plays the sound at that volume and pitch after the delay.
        /// </summary>
        public static void PlaySound(string sType, float volumePercentage = 1, float pitch = 1, float delaySoundTime = 0)
        {
            if (SoundOn)
                Log("PlaySound " + sType);
        }

        public static void StopAllOfSound(string sType) => Log("StopAllOfSound " + sType);

        public static void StartPlaylist(string playlistName)
        {
            if (!MusicOn)
                return;
            PlaylistName = playlistName;
            ClipName = null;
            Log("StartPlaylist " + playlistName);
        }

        public static void TriggerPlaylistClip(string clipName)
        {
            if (!MusicOn)
                return;
            ClipName = clipName;
            Log("TriggerPlaylistClip " + clipName);
        }

        public static void StopPlaylist()
        {
            PlaylistName = ClipName = null;
            Log("StopPlaylist");
        }

        public static void StopAllPlaylists()
        {
            PlaylistName = ClipName = null;
            Log("StopAllPlaylists");
        }
    }

    // The volumes kept in PlayerPrefs (1 until set).
    public static class PersistentAudioSettings
    {
        public static float? MixerVolume
        {
            get => PlayerPrefs.GetFloat("MA_MixerVolume", 1);
            set => PlayerPrefs.SetFloat("MA_MixerVolume", value ?? 1);
        }

        public static float? MusicVolume
        {
            get => PlayerPrefs.GetFloat("MA_MusicVolume", 1);
            set => PlayerPrefs.SetFloat("MA_MusicVolume", value ?? 1);
        }
    }
}
