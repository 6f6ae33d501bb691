/*
 * Checks the shared audio manager and the scripts that hand clips to it. The harness already made
 * the first AudioManager, so a later AudioManager or a second MainStatic is expected to be
 * destroyed. The first instances must stay the static references through a level load.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void Sound_TheFirstManagerIsSharedAndSurvivesLoads_ALaterCopyGoes_PlayMusicPlaysItsClip()
    {
        var copy = Make<AudioManager>("AudioManager(2)");
        var first = Make<MainStatic>("MainStatic");
        var music = Clip("music");
        Make<PlayMusic>("Music").audioClip = music;
        // One frame lets the copy and the second MainStatic remove themselves. In the same frame
        // PlayMusic starts its clip on the music source without looping.
        Engine.Frame();
        var second = Make<MainStatic>("MainStatic(2)");
        Engine.Frame();
        Assert.True(copy == null);
        Assert.True(second == null);
        Assert.Same(music, audio.musicSource.clip);
        Assert.True(audio.musicSource.isPlaying);
        Assert.False(audio.musicSource.loop);

        Application.LoadLevel("Home");
        Engine.Frame();
        Assert.Same(audio, AudioManager.audioManager);
        Assert.False(audio == null);
        Assert.Same(first, MainStatic.mainStatic);
        Assert.False(first == null);
    }

    [Fact]
    public void PlaySingle_WithLoopLeavesAPlayingClipAlone_WithoutLoopRestarts_SingleLoopPlaysUntilStopped()
    {
        AudioClip a = Clip("a"), b = Clip("b");
        audio.PlaySingle(a, true);
        Engine.Run(0.5f);
        // With loop true, a clip already playing is left alone. With loop false the new clip
        // replaces it, and a one second clip then stops on its own.
        audio.PlaySingle(b, true);
        Assert.Same(a, audio.effectSource.clip);
        audio.PlaySingle(b, false);
        Assert.Same(b, audio.effectSource.clip);
        Engine.Run(1.1f);
        Assert.False(audio.effectSource.isPlaying);
        audio.PlaySingle(a, true);
        Assert.Same(a, audio.effectSource.clip);

        // PlaySingleLoop keeps the clip going well past its one second length until StopSingle is
        // called with that clip.
        audio.PlaySingleLoop(b);
        Engine.Run(3);
        Assert.True(audio.effectSource.isPlaying);
        audio.StopSingle(b);
        Assert.False(audio.effectSource.isPlaying);
    }

    [Fact]
    public void MusicHandOns_LoopOrNot_DelaySoundAndPlayAudio()
    {
        AudioClip loop = Clip("loop"), delayed = Clip("delayed"), spray = Clip("spray");
        audio.PlayMusicLoop(loop);
        Engine.Run(2);
        Assert.True(audio.musicSource.isPlaying && audio.musicSource.loop);
        // Delay_Sound and PlayAudio both send their clips to the music source, and Delay_Sound
        // turns looping off.
        Make<Delay_Sound>("Delay").PlayMusic(delayed);
        Assert.Same(delayed, audio.musicSource.clip);
        Assert.False(audio.musicSource.loop);
        var player = Make<PlayAudio>("Spray");
        player.binhXit = spray;
        player.BinhXit();
        Assert.Same(spray, audio.musicSource.clip);
        Assert.True(audio.musicSource.isPlaying);
    }
}
