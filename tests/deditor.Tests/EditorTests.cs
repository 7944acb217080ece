using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using deditor.api;
using deditor.UI;
using Xunit;

namespace deditor.Tests
{
    public class EditorTests : WindowTest
    {
        private static void Send(string frmname, object para)
        {
            FormInfo info = new FormInfo();
            info.frmname = frmname;
            info.para = para;
            MiddleModule.SendMessage(null, info);
        }

        [Fact]
        public void DoubleClickOnATreeFileOpensItOnce()
        {
            string folder = NewFolder();
            WriteFile(folder, "index.html", "<p>首页</p>", Encoding.UTF8);
            using (Editor2 form = new Editor2())
            {
                Send("addfolder", folder);
                ucFileExploer tree = Find<ucFileExploer>(form);
                TreeNode node = Field<TreeView>(tree, "treeFileList").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "index.html");
                TreeNodeMouseClickEventArgs click = new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0);
                MethodInvoker doubleClick = () => tree.GetType().GetMethod("treeFileList_NodeMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tree, new object[] { null, click });
                doubleClick();
                doubleClick();

                KryptonDockableNavigator tabs = Find<KryptonDockableNavigator>(form);
                Assert.Equal("index.html", Assert.Single(tabs.Pages.Cast<KryptonPage>()).Text);
            }
        }

        [Fact]
        public void TagButtonInsertsItsSnippetAtTheCaret()
        {
            using (Editor2 form = new Editor2())
            {
                form.Show();
                Send("addfile", WriteFile(NewFolder(), "list.html", "<ul></ul>", Encoding.UTF8));
                KryptonButton tag = Find<KryptonButton>(Find<ucTagExploer>(form));
                ((KryptonHeaderGroup)tag.Parent.Parent).Collapsed = false;
                tag.PerformClick();
                TextBox box = Find<TextBox>(Find<ucEditor>(form));
                Assert.Equal(tag.Tag + "<ul></ul>", box.Text);

                box.SelectionStart = box.Text.IndexOf("</ul>");
                tag.PerformClick();
                Assert.Equal(tag.Tag + "<ul>" + tag.Tag + "</ul>", box.Text);
            }
        }

        [Fact]
        public void CloseButtonRemovesItsPage()
        {
            string folder = NewFolder();
            using (Editor2 form = new Editor2(WriteFile(folder, "a.html", "a", Encoding.UTF8)))
            {
                Send("addfile", WriteFile(folder, "b.css", "b", Encoding.UTF8));
                form.Show();
                KryptonDockableNavigator tabs = Find<KryptonDockableNavigator>(form);
                Find<Button>(tabs.SelectedPage).PerformClick();
                Assert.Equal("a.html", Assert.Single(tabs.Pages.Cast<KryptonPage>()).Text);
            }
        }

        [Theory]
        [InlineData("gb2312")]
        [InlineData("utf-8 no bom")]
        public void SaveWritesTheEditedTextInTheFilesEncoding(string name)
        {
            Encoding encoding = new TalvovikEncode().GetEncoding(name);
            string path = WriteFile(NewFolder(), "page.html", "<p>旧</p>\r\n", encoding);
            using (Editor2 form = new Editor2(path))
            {
                TextBox box = Find<TextBox>(Find<ucEditor>(form));
                box.SelectionStart = box.TextLength;
                box.SelectedText = "<p>新</p>";
                Field<ToolStripMenuItem>(form, "保存ToolStripMenuItem").PerformClick();
            }
            Assert.Equal(encoding.GetBytes("<p>旧</p>\r\n<p>新</p>"), File.ReadAllBytes(path));
        }
    }
}
