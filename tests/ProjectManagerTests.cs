/*
 * Checks ProjectManager's static sound and particle helpers inside a treatment scene, reading
 * results through Scenes.Playing, the manager's sounds array and Scenes.Effect.
 */
using UnityEngine;
using Xunit;

// The stand-in's Host and the scripts' statics are one engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProjectManagerTests
{
    [Fact]
    public void PlaySoundStartsThatSoundWithItsLoopFlagAndStopSoundStopsOnlyIt()
    {
        Scenes.Treatment();
        ProjectManager.PlaySound(SoundName.gameplay, true, 0f);
        ProjectManager.PlaySound(SoundName.cotton, false, 0f);
        Assert.Equal("gameplay, cotton", Scenes.Playing());
        // The sounds array is indexed by the SoundName value cast to int.
        Assert.True(Scenes.manager.sounds[(int)SoundName.gameplay].loop);
        Assert.False(Scenes.manager.sounds[(int)SoundName.cotton].loop);
        ProjectManager.StopSound(SoundName.gameplay);
        Assert.Equal("cotton", Scenes.Playing());
    }

    [Fact]
    public void AnEffectHidesItselfAfterItsTimeAndASecondPlayRestartsIt()
    {
        Scenes.Treatment();
        GameObject effect = Scenes.Effect(Particle_name.Ending_celebrations);
        ProjectManager.playparticles(Particle_name.Ending_celebrations);
        Assert.True(effect.activeSelf);
        Host.Run(0.5f);
        // The effect hides more than 0.75 and at most 1 second after a play, so a timer from the
        // first play alone would end by 1.0; still showing at 1.25 shows this second play
        // restarted it.
        ProjectManager.playparticles(Particle_name.Ending_celebrations);
        Host.Run(0.75f);
        Assert.True(effect.activeSelf);
        Host.Run(0.25f);
        Assert.False(effect.activeSelf);
        Assert.False(Scenes.Effect(Particle_name.Task_Complition).activeSelf);
    }
}
