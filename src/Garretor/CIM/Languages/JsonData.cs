/*
 * Shape of a language JSON file: its text entries by key.
 */
using System.Collections.Generic;

namespace Garretor.CIM.Languages
{
    /// <summary>
    /// Json语言文件内容
    /// </summary>
    public class JsonData
    {
        public Dictionary<string, string> Dictys { get; set; }
    }
}
