/*
 * Extension method that returns the text of an enum member's DescriptionAttribute. It throws
 * ArgumentException for struct types that are not enums, after logging it, and returns null when
 * the value, its member or its attribute cannot be resolved.
 */
using System;
using System.ComponentModel;
using Serilog;

namespace zalnerix.Control
{
    /// <summary>
    /// Provides methods to manage enum
    /// </summary>
    internal static class EnumHelper
    {
        /// <summary>
        /// Gets the Description string given the enum field
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription<T>(this T value) where T : struct
        {
            var type = typeof(T);
            if (!type.IsEnum) 
            {
                var ex = new ArgumentException("Type must be an enum");
                Log.Debug(ex.Message + "\n" + ex.StackTrace);
                throw ex;
            }
        
            // Undefined numbers and combined flag values are not named members, so they yield null
            // instead of an exception; for example, casting 99 to an enum with no member 99
            // returns null.
            if (!Enum.IsDefined(type, value))
                return null;
        
            var name = Enum.GetName(type, value);
            var members = type.GetMember(name);
            if (members.Length != 1)
                return null;
        
            var desc = members[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (desc.Length != 1)
                return null;
        
            return ((DescriptionAttribute) desc[0]).Description;
        }
    }
}
