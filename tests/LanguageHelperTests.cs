/*
 * Checks that LanguageHelper loads a resx dictionary from a Languages folder under the current
 * directory. It also checks that switching language raises LanguageChanged exactly once and swaps
 * the dictionary.
 */
using System.IO;
using System.Resources;
using Garretor.CIM.Languages;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garretor.CIM.UI.Tests
{
    public class LanguageHelperTests
    {
        [Fact]
        public void Init_loads_every_language_and_switch_raises_LanguageChanged()
        {
            // A fresh folder for each run, so no earlier Zh.resx is read.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Languages"));
            // Disposing the writer writes the file, so it exists before the helper loads it.
            using (var writer = new ResXResourceWriter(Path.Combine(dir, "Languages", "Zh.resx")))
            {
                writer.AddResource("Save", "保存");
                writer.AddResource("Refresh", "刷新");
            }
            var old = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                var helper = LanguageHelper.Instance;
                helper.InitCurrentLanguage(LangType.Zh);
                Assert.True(helper.CurrentDicty.ExistLang);
                Assert.Equal("保存", helper.CurrentDicty["Save"]);
                Assert.Equal("刷新", helper.CurrentDicty["Refresh"]);

                var raised = 0;
                EventHandler handler = (s, e) => raised++;
                helper.LanguageChanged += handler;
                // No En.resx is written, so after the switch the dictionary is expected to be
                // empty and ExistLang false.
                helper.SetCurrentLanguage(LangType.En);
                helper.LanguageChanged -= handler;

                Assert.Equal(LangType.En, helper.CurrentLang);
                Assert.Equal(1, raised);
                Assert.False(helper.CurrentDicty.ExistLang);
                Assert.Empty(helper.CurrentDicty);
                // Leaves the shared singleton back on Zh for whatever runs next.
                helper.SetCurrentLanguage(LangType.Zh);
            }
            finally
            {
                // Restored even when an assertion fails, since the directory is process-wide.
                Environment.CurrentDirectory = old;
            }
        }
    }
}
