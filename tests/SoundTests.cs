/*
 * Checks that the animation sound players follow the SFX setting. PlayAll fires every player once
 * and returns what the capture records. With SFX 2 nothing is recorded, and the looping sources
 * get their clips but play at volume 0. With SFX 1, two one-shots are recorded, and the sources
 * take the given volumes and pitch.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    static string PlayAll(AudioFromAnim sounds) => Game.Capture(() =>
    {
        sounds.PlayAudioSFX(1, 0.9f);
        Host.Run("send Sounds PlayAnimationAudio 35");
        sounds.PlayAudioBackground1(2, 0.8f);
        sounds.PlayAudioBackground2(4, 0.7f);
        sounds.PlayAudioSFX2(5, 0.6f);
        sounds.PlayAudioSFX3(6, 0.5f, 2f);
    });

    [Fact]
    public void Players_FollowTheSfxSetting()
    {
        Game.New(10, "pref SFX 2");
        AudioFromAnim sounds = Game.Get<AudioFromAnim>("Sounds");
        AudioSource[] sources = Game.Get<Camera>("Main Camera").GetComponents<AudioSource>();
        // Camera audio source indices that receive, in order, the clips from Background1,
        // Background2, SFX2 and SFX3.
        int[] players = { 0, 1, 3, 4 };

        Assert.Equal("", PlayAll(sounds));
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal("Sound" + new[] { 2, 4, 5, 6 }[i], sources[players[i]].clip.name);
            Assert.Equal(0f, sources[players[i]].volume);
            Assert.True(sources[players[i]].isPlaying);
        }
        // When muted, source 4 keeps pitch 1, and the 2f passed to SFX3 applies only with SFX on.
        Assert.Equal(1f, sources[4].pitch);

        Host.Run("pref SFX 1");
        Assert.Equal("PlayOneShot Sound1 0.9\nPlayOneShot Sound3 0.5\n", PlayAll(sounds).Replace("\r", ""));
        for (int i = 0; i < 4; i++)
            Assert.Equal(0.8f - i / 10f, sources[players[i]].volume, 3);
        Assert.Equal(2f, sources[4].pitch);

        sounds.PlayAudioLoop(7, 0.4f);
        // Calling the loop twice still leaves a single loop source, index 5, playing.
        sounds.PlayAudioLoop(7, 0.4f);
        Assert.True(sources[5].isPlaying);
        Assert.Equal("Sound7", sources[5].clip.name);
        Assert.Equal(0.4f, sources[5].volume);
        sounds.StopAudioLoop();
        Assert.False(sources[5].isPlaying);
    }
}
