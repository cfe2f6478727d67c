/// <summary>
/// The particle effects the scripts play, in the order of ProjectManager.particles.
/// </summary>
public enum Particle_name
{
    Task_Complition, Ending_celebrations
}
