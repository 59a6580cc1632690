/*
 * Returns the Description attribute text of an enum member, or null when the member has none or
 * the value matches no named member; e.g. HazardRoom.KidsRoom gives "Kids Room" and Hallway gives
 * null.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Assets.Scripts.Helpers
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    DescriptionAttribute attr =
                           Attribute.GetCustomAttribute(field,
                             typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attr != null)
                    {
                        return attr.Description;
                    }
                }
            }
            return null;
        }
    }
}
