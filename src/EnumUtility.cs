/*
 * Extension that uses reflection to look up the Description attribute text of an enum value.
 */
using System;
using System.ComponentModel;  //used for "description" attribute 
using System.Linq;

namespace LORLEVEX
{
    public static class EnumUtility
    {
        public static string GetDescription<T>(this T e) where T : IConvertible
        {
            // Non-enum IConvertible values, such as int or string, pass the constraint but fall
            // through to null.
            if (e is Enum)
            {
                Type type = e.GetType();
                foreach (Enum val in Enum.GetValues(type))  //retrieving all values in the Enum
                {
                    // Combined flag values that match no single member never equal a listed value,
                    // so they also return null.
                    if (val.Equals(e))
                    {

                        DescriptionAttribute attribute = type.GetMember(type.GetEnumName(val))[0]
                            .GetCustomAttributes(typeof(DescriptionAttribute), false)
                            .FirstOrDefault() as DescriptionAttribute;

                        if (attribute != null)
                        {
                            return attribute.Description;
                        }
                    }
                }
            }
            return null;
        }


    }
}
