/*
 * One language's key-to-text table, with a flag for whether its language file was found.
 */
using System.Collections.Generic;

namespace Garretor.CIM.Languages
{
    /// <summary>
    /// 一种语言的字典
    /// </summary>
    public class DataDicty : Dictionary<object, object>
    {
        /// <summary>
        /// 语言文件是否存在
        /// </summary>
        public bool ExistLang { get; set; }

        /// <summary>
        /// Add throws ArgumentException when the key is already present.
        /// </summary>
        public void AddData(object key, object value)
        {
            Add(key, value);
        }
    }
}
