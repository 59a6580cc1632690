/*
 * Rooms a hazard can sit in; KidsRoom has a display description.
 */
using System.ComponentModel;

namespace Assets.Scripts.Enums
{
    public enum HazardRoom
    {
        Hallway,
        Bedroom,
        [Description("Kids Room")]
        KidsRoom,
        Kitchen,
        Lounge
    };
}
