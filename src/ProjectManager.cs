using UnityEngine;

/// <summary>
/// One in each scene, reached through the static calls; its sounds and effects are set in the scene.
/// </summary>
public class ProjectManager : MonoBehaviour
{
    /// <summary>
    /// One AudioSource a sound, in SoundName order.
    /// </summary>
    public AudioSource[] sounds;
    /// <summary>
    /// One effect object a particle, in Particle_name order; each carries deactivationAfterTime.
    /// </summary>
    public GameObject[] particles;

    static ProjectManager instance;

    void Awake()
    {
        instance = this;
    }

    public static void PlaySound(SoundName name, bool loop, float delay)
    {
        AudioSource sound = instance.sounds[(int)name];
        sound.loop = loop;
        sound.PlayDelayed(delay);
    }

    public static void StopSound(SoundName name)
    {
        instance.sounds[(int)name].Stop();
    }

    /// <summary>
    /// Restarts the effect: activating it again starts its deactivationAfterTime anew.
    /// </summary>
    public static void playparticles(Particle_name name)
    {
        GameObject effect = instance.particles[(int)name];
        effect.SetActive(false);
        effect.SetActive(true);
    }
}
