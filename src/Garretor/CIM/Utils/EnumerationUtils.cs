using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Garretor.CIM.Utils
{
    public static class EnumerationUtils
    {
        /// <summary>
        /// Maps each value's [Description] text, or its name when it has none, to the value as
        /// TValue.
        /// </summary>
        public static Dictionary<string, TValue> ToDescriptionDictionary<TEnum, TValue>() where TEnum : Enum
        {
            var dictionary = new Dictionary<string, TValue>();
            foreach (var field in typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var description = field.GetCustomAttribute<DescriptionAttribute>()?.Description ?? field.Name;
                dictionary[description] = (TValue)Convert.ChangeType(field.GetValue(null), typeof(TValue));
            }
            return dictionary;
        }
    }
}
