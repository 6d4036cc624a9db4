/*
 * Enum of six ids; NONE is listed first, so it is the default value.
 */
namespace Tanq.Models.Weapons
{
    public enum WeaponId
    {
        NONE,
        BULLET,
        MISSILE,
        DRILL,
        GRANADE,
        NUKE
    }
}
