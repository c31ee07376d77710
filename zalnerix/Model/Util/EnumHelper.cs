using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Windows.Data;
using Serilog;

namespace zalnerix.Model.Util
{
    /// <summary>
    /// Provides methods to manage enum
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the Description string given the enum field
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription<T>(T value) where T : System.Enum
        {
            // With an enum type argument, this fails only for a null boxed System.Enum, and the
            // fallback below then converts null to 0.
            if (value != null)
            {
                // get the field
                var fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo != null)
                {
                    // get the description attribute
                    var attribute = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
                    if (attribute != null)
                    {
                        string description = attribute.Description;
                        Log.Verbose(description);
                        return description;
                    }

                }
            }
            // This is reached when the value has no named field, e.g. a combined flags value, or
            // has no Description. It gives the type name and the value as eight hex digits, e.g.
            // 0x0000000A for 10.
            return $"Description attribute missing {typeof(T).Name} 0x{Convert.ToInt32(value):X08}";
        }
    }
}
