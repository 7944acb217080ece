/*
 * A file tree panel. An "addfolder" message on MiddleModule, or dropping a folder onto the tree,
 * rebuilds the whole tree from that folder through BindTree, which calls PopulateTreeView for each
 * subfolder. Every node keeps its full path in Name, but only htm/html, css, js and xml files also
 * get it in Tag, and Tag is what makes a node actionable. Double-click or the open menu item sends
 * a "loadfile" message with that path, and cut, copy, rename and delete act only on nodes that
 * have one. Icons are imageList indexes chosen by extension, and a folder's icon switches between
 * 0 and 1 as it expands and collapses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using deditor.api;
using System.Diagnostics;

namespace deditor.UI
{
    public class ucFileExploer : System.Windows.Forms.UserControl
    {

        public ucFileExploer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Subscribes to the static message bus; the subscription keeps this control
            // referenced until Dispose removes it.
            deditor.api.MiddleModule.eventSend+=new deditor.api.Send(MiddleModule_eventSend);
        }

        #region 接收命令
        /// <summary>
        /// Only "addfolder" is handled; its para is taken as the folder path to bind.
        /// </summary>
        private void MiddleModule_eventSend(object sender, object msg)
        {
            FormInfo info = msg as FormInfo;
            if (info != null)
            {
                switch (info.frmname)
                {
                    case "addfolder":
                        BindTree(info.para.ToString());
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region 绑定树

        private void BindTree(string folderpath)
        {
            // Cleared first so each bind shows exactly one root.
            treeFileList.Nodes.Clear();

            // Nothing here catches exceptions, so a missing or unreadable root folder throws to
            // the caller instead of leaving an empty tree.
            DirectoryInfo rootFolder = new DirectoryInfo(folderpath);

            TreeNode nodeRoot = new TreeNode();
            nodeRoot.Text = rootFolder.Name;
            nodeRoot.Name = rootFolder.FullName;
            this.treeFileList.Nodes.Add(nodeRoot);

            foreach (DirectoryInfo folder in rootFolder.GetDirectories())
            {
                // Attributes.ToString() of a combined flags value reads like "Hidden, Directory",
                // so Contains finds the Hidden flag whatever else is set.
                if (!folder.Attributes.ToString().Contains("Hidden"))//去掉隐藏文件
                {
                    TreeNode nodeFolder = new TreeNode(folder.Name);
                    nodeFolder.Text = folder.Name;
                    nodeFolder.Name = folder.FullName;
                    // Index 0 is the closed-folder icon, given to both the normal and the selected
                    // image.
                    nodeFolder.ImageIndex = nodeFolder.SelectedImageIndex = 0;
                    nodeRoot.Nodes.Add(nodeFolder);
                    // The whole subtree is read at once, so binding a large folder walks every
                    // folder below it before the tree is shown.
                    PopulateTreeView(nodeFolder, folder);
                }
            }
            // Files directly in the root are added without the Hidden check that PopulateTreeView
            // makes.
            foreach (FileInfo fileinfo in rootFolder.GetFiles())
            {
                TreeNode nodeFile = new TreeNode();
                nodeFile.Text = fileinfo.Name;
                nodeFile.Name = fileinfo.FullName;
                // For example "Index.HTML" has Extension ".HTML", which becomes "html"; a file
                // with no extension gives "" and falls to default.
                string ex = fileinfo.Extension.ToLower().Replace(".", "");
                switch (ex)
                {
                    case "htm":
                    case "html":
                        nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 2;
                        nodeFile.Tag = fileinfo.FullName;
                        break;
                    // Images get an icon but no Tag, so they cannot be opened, cut, copied,
                    // renamed or deleted from the tree.
                    case "png":
                    case "gif":
                    case "jpg":
                    case "jpeg":
                        nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 3;
                        break;
                    case "css":
                        nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 4;
                        nodeFile.Tag = fileinfo.FullName;
                        break;
                    case "js":
                        nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 5;
                        nodeFile.Tag = fileinfo.FullName;
                        break;
                    case "xml":
                        nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 6;
                        nodeFile.Tag = fileinfo.FullName;
                        break;
                    // Other files get neither Tag nor ImageIndex, so they show the tree's default
                    // ImageIndex 0, the folder icon.
                    default:
                        break;
                }
                nodeRoot.Nodes.Add(nodeFile);
            }
            // Expanding raises BeforeExpand, which switches the root to the open-folder icon.
            nodeRoot.Expand();    //使加载时展开根节点
        }
        #endregion
        #region 动态添加节点
        /// <summary>
        /// Depth-first recursion mirroring BindTree, except that hidden files are skipped here as
        /// well. A folder that cannot be read is left empty and the bind goes on.
        /// </summary>
        private void PopulateTreeView(TreeNode parentNode, DirectoryInfo parentFolder)
        {
            // Only UnauthorizedAccessException is caught; nodes added before it stay, and any
            // other IO exception travels up through the recursion to BindTree's caller.
            try
            {
                foreach (DirectoryInfo folder in parentFolder.GetDirectories())
                {
                    if (!folder.Attributes.ToString().Contains("Hidden"))//去掉隐藏文件
                    {
                        TreeNode nodeFolder = new TreeNode(folder.Name);
                        nodeFolder.Text = folder.Name;
                        nodeFolder.Name = folder.FullName;
                        nodeFolder.ImageIndex = nodeFolder.SelectedImageIndex = 0;
                        parentNode.Nodes.Add(nodeFolder);
                        PopulateTreeView(nodeFolder, folder);
                    }
                }
                foreach (FileInfo fileinfo in parentFolder.GetFiles())
                {
                    // Same extension-to-icon rule as BindTree; a node gets a Tag only for the
                    // editable text types.
                    if (!fileinfo.Attributes.ToString().Contains("Hidden"))
                    {
                        TreeNode nodeFile = new TreeNode(fileinfo.Name);
                        nodeFile.Text = fileinfo.Name;
                        nodeFile.Name = fileinfo.FullName;
                        string ex = fileinfo.Extension.ToLower().Replace(".", "");
                        switch (ex)
                        {
                            case "htm":
                            case "html":
                                nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 2;
                                nodeFile.Tag = fileinfo.FullName;
                                break;
                            case "png":
                            case "gif":
                            case "jpg":
                            case "jpeg":
                                nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 3;
                                break;
                            case "css":
                                nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 4;
                                nodeFile.Tag = fileinfo.FullName;
                                break;
                            case "js":
                                nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 5;
                                nodeFile.Tag = fileinfo.FullName;
                                break;
                            case "xml":
                                nodeFile.ImageIndex = nodeFile.SelectedImageIndex = 6;
                                nodeFile.Tag = fileinfo.FullName;
                                break;
                            default:
                                break;
                        }
                        parentNode.Nodes.Add(nodeFile);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
        #endregion
        #region 打开文件
        /// <summary>
        /// Folders, images and other untagged nodes do nothing on double-click.
        /// </summary>
        private void treeFileList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            //如果节点不是文件夹
            if (node != null)
                if (node.Tag != null)
                {
                    deditor.api.FormInfo info = new deditor.api.FormInfo();
                    info.frmname = "loadfile";
                    info.para = node.Tag.ToString();
                    // ucEditor handles "loadfile" by opening the file in a new tab or selecting
                    // the tab it already has.
                    deditor.api.MiddleModule.SendMessage(this, info);
                }
        }
        #endregion
        #region 打开文件位置
        /// <summary>
        /// Starts Explorer with the item selected: the path in Tag, which follows a rename, or else
        /// the path that every node keeps in Name, so folders and images are selected too.
        /// </summary>
        private void 打开文件位置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeFileList.SelectedNode;
            if (node != null)
            {
                // The path is quoted after "/select," so paths containing spaces reach Explorer as
                // one argument.
                System.Diagnostics.Process.Start("Explorer", "/select,\"" + (node.Tag ?? node.Name) + "\"");
            }
        }
        #endregion
        #region 打开文件
        /// <summary>
        /// Same rule as double-click: only nodes with a Tag send "loadfile".
        /// </summary>
        private void 打开文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeFileList.SelectedNode;
            //如果节点不是文件夹
            if (node != null)
                if (node.Tag != null)
                {
                    deditor.api.FormInfo info = new deditor.api.FormInfo();
                    info.frmname = "loadfile";
                    info.para = node.Tag.ToString();
                    deditor.api.MiddleModule.SendMessage(this, info);
                }
        }
        #endregion

        #region 剪切文件
        private void 剪切CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Move marks the clipboard entry as a cut for the file manager that pastes it.
            SetClipboardFile(DragDropEffects.Move);
        }
        #endregion
        #region 复制文件
        private void 复制CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy marks the clipboard entry as a copy.
            SetClipboardFile(DragDropEffects.Copy);
        }

        /// <summary>
        /// Puts the selected file on the clipboard as a file-drop list, with the drop effect that a
        /// file manager reads to copy or move it.
        /// </summary>
        private void SetClipboardFile(DragDropEffects effect)
        {
            TreeNode node = treeFileList.SelectedNode;
            // Only tagged file nodes can go to the clipboard; folders and images are ignored.
            if (node != null && node.Tag != null)
            {
                System.Collections.Specialized.StringCollection files = new System.Collections.Specialized.StringCollection();
                files.Add(node.Tag.ToString());
                DataObject data = new DataObject();
                data.SetFileDropList(files);
                // The effect is stored as its four int bytes in machine order, e.g. Move (2)
                // becomes 02 00 00 00 on a little-endian machine.
                data.SetData("Preferred DropEffect", new MemoryStream(BitConverter.GetBytes((int)effect)));
                // Passing true keeps the data on the clipboard after this application exits.
                Clipboard.SetDataObject(data, true);
            }
        }
        #endregion
        #region 重命名
        private void 重命名RenameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeFileList.SelectedNode;
            if (node != null && node.Tag != null)
            {
                // Label editing is switched on only for this one edit; AfterLabelEdit switches it
                // off again.
                treeFileList.LabelEdit = true;
                node.BeginEdit();
            }
        }

        /// <summary>
        /// A cancelled edit has no label and renames nothing; a new name renames the file in its
        /// folder, and the node's Tag follows it.
        /// </summary>
        private void treeFileList_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            treeFileList.LabelEdit = false;
            // e.Label is null when the edit is cancelled or the text is left as it was, and
            // nothing is moved then.
            if (string.IsNullOrEmpty(e.Label) || e.Label == e.Node.Text)
            {
                return;
            }
            // For example Tag "C:\site\a.css" with label "b.css" gives "C:\site\b.css"; the node's
            // Name still holds the old path.
            string path = Path.Combine(Path.GetDirectoryName(e.Node.Tag.ToString()), e.Label);
            // File.Move throws if the new name already exists, and nothing here catches that.
            File.Move(e.Node.Tag.ToString(), path);
            // Tag is updated only after the move succeeds, so later open, copy or delete use the
            // new path.
            e.Node.Tag = path;
        }
        #endregion
        #region 删除文件
        private void 删除文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeFileList.SelectedNode;
            if (node != null && node.Tag != null)
            {
                // The file is deleted on disk without confirmation before the node goes, so if
                // Delete throws the node stays in the tree.
                File.Delete(node.Tag.ToString());
                node.Remove();
            }
        }
        #endregion   

        #region 树事件


        private void treeFileList_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Only ImageIndex changes, so a selected folder keeps showing SelectedImageIndex 0.
            e.Node.ImageIndex = 1;
        }

        private void treeFileList_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        private void treeFileList_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, and they are shown as copies.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeFileList_DragDrop(object sender, DragEventArgs e)
        {

            // Of everything dropped, only the first path is used.
            string[] paths = e.Data.GetData(DataFormats.FileDrop, false) as string[];

            string folder = paths[0];

            // A dropped file rather than a folder is ignored.
            if (!Directory.Exists(folder))
            {
                return;
            }

            BindTree(folder);
        }
        #endregion

        #region 生成的代码
        protected override void Dispose(bool disposing)
        {
            // Removes the MiddleModule subscription added in the constructor so the static event
            // stops referencing this control.
            deditor.api.MiddleModule.eventSend -= new deditor.api.Send(MiddleModule_eventSend);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The imageList key order fixes the indexes used in BindTree and PopulateTreeView: 0
        /// closed folder, 1 open folder, 2 html, 3 images, 4 css, 5 js, 6 xml.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFileExploer));
            this.treeFileList = new System.Windows.Forms.TreeView();
            this.cmenu_fileop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.打开文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开文件位置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.剪切CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重命名RenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.cmenu_fileop.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeFileList
            // 
            this.treeFileList.AllowDrop = true;
            this.treeFileList.ContextMenuStrip = this.cmenu_fileop;
            this.treeFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFileList.ImageIndex = 0;
            this.treeFileList.ImageList = this.imageList;
            this.treeFileList.ItemHeight = 21;
            this.treeFileList.Location = new System.Drawing.Point(0, 0);
            this.treeFileList.Name = "treeFileList";
            this.treeFileList.SelectedImageIndex = 0;
            this.treeFileList.Size = new System.Drawing.Size(273, 392);
            this.treeFileList.TabIndex = 0;
            this.treeFileList.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeFileList_AfterLabelEdit);
            this.treeFileList.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFileList_BeforeCollapse);
            this.treeFileList.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFileList_BeforeExpand);
            this.treeFileList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeFileList_NodeMouseDoubleClick);
            this.treeFileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeFileList_DragDrop);
            this.treeFileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeFileList_DragEnter);
            // 
            // cmenu_fileop
            // 
            this.cmenu_fileop.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmenu_fileop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开文件ToolStripMenuItem,
            this.打开文件位置ToolStripMenuItem,
            this.剪切CutToolStripMenuItem,
            this.复制CopyToolStripMenuItem,
            this.重命名RenameToolStripMenuItem,
            this.删除文件ToolStripMenuItem});
            this.cmenu_fileop.Name = "cmenu_fileop";
            this.cmenu_fileop.Size = new System.Drawing.Size(147, 136);
            // 
            // 打开文件ToolStripMenuItem
            // 
            this.打开文件ToolStripMenuItem.Name = "打开文件ToolStripMenuItem";
            this.打开文件ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.打开文件ToolStripMenuItem.Text = "打开";
            this.打开文件ToolStripMenuItem.Click += new System.EventHandler(this.打开文件ToolStripMenuItem_Click);
            // 
            // 打开文件位置ToolStripMenuItem
            // 
            this.打开文件位置ToolStripMenuItem.Name = "打开文件位置ToolStripMenuItem";
            this.打开文件位置ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.打开文件位置ToolStripMenuItem.Text = "打开文件位置";
            this.打开文件位置ToolStripMenuItem.Click += new System.EventHandler(this.打开文件位置ToolStripMenuItem_Click);
            // 
            // 剪切CutToolStripMenuItem
            // 
            this.剪切CutToolStripMenuItem.Name = "剪切CutToolStripMenuItem";
            this.剪切CutToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.剪切CutToolStripMenuItem.Text = "剪切(&T)";
            this.剪切CutToolStripMenuItem.Click += new System.EventHandler(this.剪切CutToolStripMenuItem_Click);
            // 
            // 复制CopyToolStripMenuItem
            // 
            this.复制CopyToolStripMenuItem.Name = "复制CopyToolStripMenuItem";
            this.复制CopyToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.复制CopyToolStripMenuItem.Text = "复制(&Y)";
            this.复制CopyToolStripMenuItem.Click += new System.EventHandler(this.复制CopyToolStripMenuItem_Click);
            // 
            // 重命名RenameToolStripMenuItem
            // 
            this.重命名RenameToolStripMenuItem.Name = "重命名RenameToolStripMenuItem";
            this.重命名RenameToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.重命名RenameToolStripMenuItem.Text = "重命名(&M)";
            this.重命名RenameToolStripMenuItem.Click += new System.EventHandler(this.重命名RenameToolStripMenuItem_Click);
            // 
            // 删除文件ToolStripMenuItem
            // 
            this.删除文件ToolStripMenuItem.Name = "删除文件ToolStripMenuItem";
            this.删除文件ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.删除文件ToolStripMenuItem.Text = "删除文件(&D)";
            this.删除文件ToolStripMenuItem.Click += new System.EventHandler(this.删除文件ToolStripMenuItem_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "FolderClosed.ico");
            this.imageList.Images.SetKeyName(1, "folderopen.ico");
            this.imageList.Images.SetKeyName(2, "html.gif");
            this.imageList.Images.SetKeyName(3, "jpg.gif");
            this.imageList.Images.SetKeyName(4, "css.gif");
            this.imageList.Images.SetKeyName(5, "js.gif");
            this.imageList.Images.SetKeyName(6, "xml.gif");
            // 
            // ucFileExploer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeFileList);
            this.Name = "ucFileExploer";
            this.Size = new System.Drawing.Size(273, 392);
            this.cmenu_fileop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each node's Name is its full path; Tag holds the path only for editable file types.
        /// </summary>
        private System.Windows.Forms.TreeView treeFileList;
        private System.Windows.Forms.ContextMenuStrip cmenu_fileop;
        private System.Windows.Forms.ToolStripMenuItem 删除文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开文件位置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 剪切CutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重命名RenameToolStripMenuItem;
        /// <summary>
        /// Icon indexes here are the ones BindTree, PopulateTreeView and the expand and collapse
        /// handlers assign.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
    }
}
