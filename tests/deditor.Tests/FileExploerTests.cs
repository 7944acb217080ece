using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using deditor.UI;
using Xunit;

namespace deditor.Tests
{
    public class FileExploerTests : WindowTest
    {
        private readonly string folder = NewFolder();
        private readonly ucFileExploer explorer = new ucFileExploer();
        private readonly Form host = new Form();

        public FileExploerTests()
        {
            WriteFile(folder, "index.html", "<p></p>", Encoding.UTF8);
            WriteFile(folder, "style.css", "p{}", Encoding.UTF8);
            WriteFile(folder, "logo.png", "png", Encoding.UTF8);
            Directory.CreateDirectory(Path.Combine(folder, ".svn"));
            host.Controls.Add(explorer);
            host.Show();
            Drop(folder);
        }

        private TreeView Tree
        {
            get { return Field<TreeView>(explorer, "treeFileList"); }
        }

        private TreeNode Node(string name)
        {
            return Tree.Nodes[0].Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == name);
        }

        private void Drop(string path)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
            DragEventArgs drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            explorer.GetType().GetMethod("treeFileList_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(explorer, new object[] { null, drop });
        }

        private void Click(string file, string menuItem)
        {
            Tree.SelectedNode = Node(file);
            Field<ToolStripMenuItem>(explorer, menuItem).PerformClick();
        }

        [Fact]
        public void DroppedFolderIsBoundAndADroppedFileIsNot()
        {
            Drop(Path.Combine(folder, "index.html"));

            Assert.Equal(Path.GetFileName(folder), Tree.Nodes[0].Text);
            Assert.Equal(new[] { "index.html", "logo.png", "style.css" }, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
            Assert.Equal(Path.Combine(folder, "style.css"), Node("style.css").Tag);
            Assert.Null(Node("logo.png").Tag);
        }

        [DllImport("libc")]
        private static extern uint geteuid();

        [DllImport("libc")]
        private static extern int seteuid(uint euid);

        [Fact]
        public void UnreadableFolderIsListedEmptyAndTheBindGoesOn()
        {
            string locked = Directory.CreateDirectory(Path.Combine(folder, "locked")).FullName;
            System.Diagnostics.Process.Start("chmod", "000 " + locked).WaitForExit();
            // Root reads any folder, so the bind runs as nobody.
            uint user = geteuid();
            seteuid(65534);
            try
            {
                Drop(folder);
            }
            finally
            {
                seteuid(user);
            }

            Assert.Empty(Node("locked").Nodes);
            Assert.NotNull(Node("index.html"));
        }

        [Theory]
        [InlineData("index.html")]
        [InlineData("logo.png")]
        public void OpenLocationStartsExplorerSelectingTheFile(string file)
        {
            string bin = NewFolder();
            string record = Path.Combine(bin, "args");
            File.WriteAllText(Path.Combine(bin, "Explorer"), "#!/bin/sh\necho \"$@\" > " + record + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "Explorer")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

            Click(file, "打开文件位置ToolStripMenuItem");

            for (int i = 0; i < 100 && !File.Exists(record); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("/select," + Path.Combine(folder, file) + "\n", File.ReadAllText(record));
        }

        [Theory]
        [InlineData("复制CopyToolStripMenuItem", DragDropEffects.Copy)]
        [InlineData("剪切CutToolStripMenuItem", DragDropEffects.Move)]
        public void CopyAndCutPutTheFileOnTheClipboard(string menuItem, DragDropEffects effect)
        {
            Click("index.html", menuItem);

            Assert.Equal(new[] { Path.Combine(folder, "index.html") }, Clipboard.GetFileDropList().Cast<string>());
            MemoryStream dropEffect = (MemoryStream)Clipboard.GetData("Preferred DropEffect");
            Assert.Equal((int)effect, BitConverter.ToInt32(dropEffect.ToArray(), 0));
        }

        [Fact]
        public void RenameMovesTheFileAndACancelledEditDoesNot()
        {
            Click("index.html", "重命名RenameToolStripMenuItem");
            TreeNode node = Tree.SelectedNode;
            Tree.Controls.OfType<TextBox>().Single().Text = "home.html";
            node.EndEdit(true);
            Assert.True(File.Exists(Path.Combine(folder, "index.html")));

            Click("index.html", "重命名RenameToolStripMenuItem");
            Tree.Controls.OfType<TextBox>().Single().Text = "home.html";
            node.EndEdit(false);
            Assert.False(File.Exists(Path.Combine(folder, "index.html")));
            Assert.Equal(Path.Combine(folder, "home.html"), node.Tag);
            Assert.True(File.Exists((string)node.Tag));
        }

        [Fact]
        public void DeleteRemovesTheFileAndItsNode()
        {
            Click("style.css", "删除文件ToolStripMenuItem");

            Assert.False(File.Exists(Path.Combine(folder, "style.css")));
            Assert.Null(Node("style.css"));
        }
    }
}
