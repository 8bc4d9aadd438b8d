/*
 * Plays clips from the sound array through the AudioSources on the main camera, which are expected
 * in a fixed order: 0 and 1 for background tracks, 2 for one-shot effects, 3 and 4 for single-clip
 * effects, and 5 for a loop. mainCameraSources is static, so every instance shares the set
 * captured by the latest Awake. Each method checks the SFX preference. When it is not 1, one-shot
 * calls are skipped, while the other channels still start their clip at volume 0.
 */
using UnityEngine;

public class AudioFromAnim : MonoBehaviour
{
    public AudioClip[] sound;
    private static AudioSource[] mainCameraSources;

    void Awake()
    {
        // Camera.main must exist and carry at least six AudioSources, since the methods index up
        // to 5.
        mainCameraSources = Camera.main.GetComponents<AudioSource>();
    }

    /// <summary>
    /// Assigning the clip and calling Play restarts channel 0 with the new clip, even when SFX is
    /// off.
    /// </summary>
    public void PlayAudioBackground1(int audioToPlay, float volume)
    {
        if (sound != null)
        {
            mainCameraSources[0].clip = sound[audioToPlay];

            if (PlayerPrefs.GetInt("SFX") == 1)
            {
                mainCameraSources[0].volume = volume;
            }
            else
            {
                mainCameraSources[0].volume = 0;
            }

            mainCameraSources[0].Play();
        }
    }
    public void PlayAudioBackground2(int audioToPlay, float volume)
    {
        if (sound != null)
        {
            mainCameraSources[1].clip = sound[audioToPlay];

            if (PlayerPrefs.GetInt("SFX") == 1)
            {
                mainCameraSources[1].volume = volume;
            }
            else
            {
                mainCameraSources[1].volume = 0;
            }

            mainCameraSources[1].Play();
        }
    }

    public void PlayAudioSFX(int audioToPlay, float volume)
    {
        if (sound != null)
        {
            if (PlayerPrefs.GetInt("SFX") == 1)
            {
                mainCameraSources[2].PlayOneShot(sound[audioToPlay], volume);
            }
        }
    }

    public void PlayAudioSFX2(int audioToPlay, float volume)
    {
        if (sound != null)
        {
            mainCameraSources[3].clip = sound[audioToPlay];

            if (PlayerPrefs.GetInt("SFX") == 1)
            {
                mainCameraSources[3].volume = volume;
            }
            else
            {
                mainCameraSources[3].volume = 0;
            }

            mainCameraSources[3].Play();
        }
    }

    /// <summary>
    /// Pitch is applied only when SFX is on, so a muted call keeps the channel's previous pitch.
    /// </summary>
    public void PlayAudioSFX3(int audioToPlay, float volume, float pitch)
    {
        if (sound != null)
        {
            mainCameraSources[4].clip = sound[audioToPlay];

            if (PlayerPrefs.GetInt("SFX") == 1)
            {
                mainCameraSources[4].volume = volume;
                mainCameraSources[4].pitch = pitch;
            }
            else
            {
                mainCameraSources[4].volume = 0;
            }

            mainCameraSources[4].Play();
        }
    }

    /// <summary>
    /// Reads two digit characters: the first is the clip index and the second is tenths of volume,
    /// so "25" plays sound[2] at 0.5. Each part is one digit, which limits the index to 0 to 9 and
    /// the volume to 0.0 to 0.9.
    /// </summary>
    public void PlayAnimationAudio(string audioToPlay)
    {
        int audioWithChar = (int)char.GetNumericValue(audioToPlay[0]);
        float volumeWithChar = (float)char.GetNumericValue(audioToPlay[1]) / 10;

        if (sound != null)
        {
            if (PlayerPrefs.GetInt("SFX") == 1)
            {
                mainCameraSources[2].PlayOneShot(sound[audioWithChar], volumeWithChar);
            }
        }
    }

    /// <summary>
    /// Repeated calls update the clip and volume but call Play only when the source is idle.
    /// </summary>
    public void PlayAudioLoop(int audioToPlay, float volume)
    {
        if (sound != null)
        {
            mainCameraSources[5].clip = sound[audioToPlay];

            if (PlayerPrefs.GetInt("SFX") == 1)
            {
                mainCameraSources[5].volume = volume;
            }
            else
            {
                mainCameraSources[5].volume = 0;
            }

            if (!mainCameraSources[5].isPlaying)
            {
                mainCameraSources[5].Play();
            }
        }
    }

    public void StopAudioLoop()
    {
        if (sound != null)
        {
            mainCameraSources[5].Stop();
        }
    }
}
