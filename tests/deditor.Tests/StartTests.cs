/*
 * Tests the editor's startup. With no argument, the main form shows the file explorer, the editor,
 * the tag groups and a title ending in the current tag file. With a path argument, one tab opens
 * holding that file's text, checked for three encodings. The tag window shows the same groups, the
 * entry point opens no form for other extensions, and the saved tag set survives a reload.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Toolkit;
using deditor.api;
using deditor.UI;
using Xunit;

namespace deditor.Tests
{
    public class StartTests : WindowTest
    {
        /// <summary>
        /// Assert.Equal compares these arrays element by element, so the headings must appear in
        /// exactly this order.
        /// </summary>
        private static readonly string[] Groups = { "全局标签", "列表标签", "内容标签" };

        private static string[] GroupHeadings(Control form)
        {
            // Headings come from the KryptonHeaderGroup children of the ucTagExploer, in the order
            // of its Controls collection.
            return Find<ucTagExploer>(form).Controls.OfType<KryptonHeaderGroup>().Select(g => g.ValuesPrimary.Heading).ToArray();
        }

        [Fact]
        public void NoArgumentOpensTreeEditorAndTagGroups()
        {
            using (Editor2 form = new Editor2())
            {
                Assert.NotNull(Find<ucFileExploer>(form));
                Assert.NotNull(Find<ucEditor>(form));
                Assert.Equal(Groups, GroupHeadings(form));
                Assert.EndsWith("当前标签为:dedecms.xml", form.Text);
            }
        }

        [Theory]
        [InlineData("utf-8 no bom")]
        [InlineData("gb2312")]
        [InlineData("utf-16")]
        public void FileArgumentOpensOneTabWithTheFileText(string encoding)
        {
            string text = "<p>模板 {dede:field.title/}</p>";
            // The text mixes non-ASCII characters with a dede tag, so reading the file with the
            // wrong encoding would change it and fail the comparison below.
            string path = WriteFile(NewFolder(), "Page.html", text, new TalvovikEncode().GetEncoding(encoding));
            using (Editor2 form = new Editor2(path))
            {
                KryptonDockableNavigator tabs = Find<KryptonDockableNavigator>(form);
                Assert.Single(tabs.Pages);
                Assert.Equal("Page.html", tabs.SelectedPage.Text);
                // The page's first control is cast to SyntaxEditor, so the cast throws if the page
                // holds anything else there.
                Assert.Equal(text, ((SyntaxEditor)tabs.SelectedPage.Controls[0]).Document.Text);
            }
        }

        [Fact]
        public void TagWindowListsTheGroups()
        {
            using (TagsFrm form = new TagsFrm())
            {
                Assert.Equal(Groups, GroupHeadings(form));
            }
        }

        [Fact]
        public void OtherExtensionEndsWithoutAWindow()
        {
            int before = Application.OpenForms.Count;
            // The one-element object array passes the string array as the entry point's single
            // parameter; a form left open would raise the count.
            typeof(Editor2).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "notes.txt" } });
            Assert.Equal(before, Application.OpenForms.Count);
        }

        [Fact]
        public void SavedTagSetComesBackAndAnEmptyOneFallsBack()
        {
            Comm.CurrentTag = "phpcms.xml";
            Comm.SaveConfig();
            // Clearing the static value before InitConfig shows that the restored value comes from
            // the saved config.
            Comm.CurrentTag = null;
            Comm.InitConfig();
            Assert.Equal("phpcms.xml", Comm.CurrentTag);

            // An empty saved value makes InitConfig fall back to dedecms.xml.
            Comm.CurrentTag = "";
            Comm.SaveConfig();
            Comm.InitConfig();
            Assert.Equal("dedecms.xml", Comm.CurrentTag);
        }
    }
}
