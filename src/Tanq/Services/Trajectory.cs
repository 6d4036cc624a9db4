namespace Tanq.Services
{
    /// <summary>
    /// Held by WeaponBase; no member of it is used yet.
    /// </summary>
    public class Trajectory
    {
    }
}
