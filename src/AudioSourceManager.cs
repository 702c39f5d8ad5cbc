/*
 * Plays background music and sound clips through two AudioSources that Awake adds, so Awake must
 * run before any play call. Volumes arrive on a 0–100 scale, so a volume of 50 becomes 0.5.
 */
using UnityEngine;

public class AudioSourceManager : MonoBehaviour
{
    private AudioSource bgm_source, clip_source;

    /// <summary>
    /// This is read on each call, so a saved change takes effect on the next play. A missing key
    /// defaults to 1, which means on.
    /// </summary>
    private bool isAudioOn => PlayerPrefs.GetInt(DataEvents.Data_audio_state, 1) != 0;

    void Awake()
    {
        bgm_source = gameObject.AddComponent<AudioSource>();
        clip_source = gameObject.AddComponent<AudioSource>();
    }

    public void OnPlayClip(string path, float volume)
    {
        if (isAudioOn)
        {
            clip_source.clip = Resources.Load<AudioClip>(path);
            clip_source.volume = volume / 100f;
            clip_source.Play();
        }
    }

    public void ChangeBGM(int index, float volume)
    {
        bgm_source.clip = Resources.Load<AudioClip>(ResPath.BGM[index]);
        bgm_source.volume = volume / 100f;
        if (isAudioOn)
        {
            bgm_source.Play();
        }
    }

    public void DeleteClip()
    {
        clip_source.Stop();
        clip_source.clip = null;
    }

    public void PlayAudio()
    {
        // This starts the music without checking the saved audio state, unlike ChangeBGM.
        bgm_source.Play();
    }

    public void StopAudio()
    {
        bgm_source.Stop();
        clip_source.Stop();
    }
}
