/*
 * Keeps one process-wide language state: the single instance holds the current language and a
 * table of per-language dictionaries, and CurrentDicty returns the dictionary for the current
 * language. InitCurrentLanguage sets the language, then loads a dictionary for every LangType
 * value from Languages/<lang>.resx under the working directory. SetCurrentLanguage only switches
 * the language and raises LanguageChanged; it loads nothing. A missing or unreadable file gives an
 * empty dictionary with ExistLang false instead of an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Text;
using Newtonsoft.Json;

namespace Garretor.CIM.Languages
{
    /// <summary>
    /// 多语言帮助类
    /// </summary>
    public sealed class LanguageHelper
    {
        /// <summary>
        /// Created when the type initializes; the private constructor makes this the only instance.
        /// </summary>
        private static readonly LanguageHelper _instance = new LanguageHelper();

        #region 私有字段
        /// <summary>
        /// Filled by AddLangDicty; CurrentDicty reads it through its indexer keyed by CurrentLang.
        /// </summary>
        private readonly LangDicty _langDicty = new LangDicty();

        #endregion
        /// <summary>
        /// 获取或者设置当前语言
        /// </summary>
        public LangType CurrentLang { get; private set; } = LangType.Zh;
        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        private LanguageHelper()
        {
        }
        #endregion

        #region 公共属性

        /// <summary>
        /// 多语言单例对象
        /// </summary>
        public static LanguageHelper Instance => _instance;
        #endregion

        #region 公共事件

        /// <summary>
        /// 语言改变触发的事件
        /// </summary>
        public event EventHandler LanguageChanged;
        #endregion

        #region 公共方法

        /// <summary>
        /// 获取当前语言字典
        /// </summary>
        public DataDicty CurrentDicty => _langDicty[CurrentLang];

        /// <summary>
        /// 初始化当前语言
        /// </summary>
        /// <param name="lang"></param>
        public void InitCurrentLanguage(LangType lang)
        {
            CurrentLang = lang;
            // Loads every language, not only lang, so later SetCurrentLanguage calls can switch
            // without reading files again.
            AddLangDicty();
        }

        /// <summary>
        /// 设置当前语言
        /// </summary>
        /// <param name="lang"></param>
        public void SetCurrentLanguage(LangType lang)
        {
            CurrentLang = lang;
            // Raised after the assignment so handlers that read CurrentDicty already get the new
            // language; with no subscribers nothing happens.
            LanguageChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 添加语言字典
        /// </summary>
        private void AddLangDicty()
        {
            // One try covers the whole loop, so an exception from AddData stops loading the
            // remaining languages and is only written to debug output.
            try
            {
                foreach (LangType lang in Enum.GetValues(typeof (LangType)))
                {
                    _langDicty.AddData(lang, LoadLanguageByResourceFile(lang));
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 通过Json文件加载语言
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        private DataDicty LoadLanguageByJsonFile(LangType lang)
        {
            DataDicty yuyanDict = new DataDicty(){ExistLang = false};
            try
            {
                // The path depends on the working directory, not the executable's folder; for
                // LangType.Zh it is <cwd>/Languages/Zh.json.
                string fileName = Path.Combine(Environment.CurrentDirectory,
                    "Languages", $"{lang}.json");
                if (File.Exists(fileName))
                {
                    string jsonStr = File.ReadAllText(fileName, Encoding.UTF8);
                    var jsonData = JsonConvert.DeserializeObject<JsonData>(jsonStr);
                    // A JSON document that is just null deserializes to null, leaving ExistLang
                    // false.
                    if (jsonData != null)
                    {
                        foreach (KeyValuePair<string, string> pair in jsonData.Dictys)
                        {
                            yuyanDict.AddData(pair.Key,pair.Value);
                        }
                        yuyanDict.ExistLang = true;
                    }

                }
            }
            catch (Exception)
            {
                // Entries added before the failure stay in the dictionary; only the flag is reset.
                yuyanDict.ExistLang = false;
            }

            return yuyanDict;
        }

        /// <summary>
        /// 通过ResourceFileReader加载语言
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        private DataDicty LoadLanguageByResourceFile(LangType lang)
        {
            DataDicty yuyanDict = new DataDicty(){ExistLang = false};
            try
            {
                string fileName = Path.Combine(Environment.CurrentDirectory,
                    "Languages", $"{lang}.resx");
                // Same naming as the JSON loader, e.g. Zh.resx for LangType.Zh.
                if (File.Exists(fileName))
                {
                    using ResXResourceReader reader = new ResXResourceReader(fileName);
                    //获取枚举器
                    IDictionaryEnumerator enumerator = reader.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        yuyanDict.AddData(enumerator.Key,enumerator.Value);
                    }
                    // Set only after every entry is read, so a failure partway through leaves it
                    // false.
                    yuyanDict.ExistLang = true;
                }
            }
            catch (Exception)
            {
                yuyanDict.ExistLang = false;
            }

            return yuyanDict;
        }
        #endregion
    }
}
