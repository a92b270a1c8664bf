/*
 * Each language's DataDicty by LangType; AddData throws when a language is added twice.
 */
using System.Collections.Generic;

namespace Garretor.CIM.Languages
{
    /// <summary>
    /// 各语言的字典
    /// </summary>
    public class LangDicty : Dictionary<LangType, DataDicty>
    {
        public void AddData(LangType lang, DataDicty dataDicty)
        {
            Add(lang, dataDicty);
        }
    }
}
