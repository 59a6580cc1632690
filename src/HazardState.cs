/*
 * Hazard states, each shown by the matching Normal, Fixed or Broken child.
 */
namespace Assets.Scripts.Enums
{
    public enum HazardState
    {
        Normal,
        Fixed,
        Broken
    }
}
