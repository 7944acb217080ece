using System;
using System.Windows.Forms;
using deditor.api;

namespace deditor
{
    /// <summary>
    /// 主窗口：左边文件树，中间编辑器，右边标签面板
    /// </summary>
    public class Editor2 : Form
    {
        public Editor2()
        {
            // The tag panel reads Comm.CurrentTag while it is created, so the settings load first.
            Comm.InitConfig();
            InitializeComponent();
            this.Text = ucTagExploer1.Text;
        }

        public Editor2(string path)
            : this()
        {
            FormInfo info = new FormInfo();
            info.frmname = "addfile";
            info.para = path;
            MiddleModule.SendMessage(this, info);
        }

        #region 打开文件夹
        private void 打开文件夹ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                FormInfo info = new FormInfo();
                info.frmname = "addfolder";
                info.para = folderBrowserDialog.SelectedPath;
                MiddleModule.SendMessage(this, info);
            }
        }
        #endregion
        #region 保存文件
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ucEditor1.SaveFile();
        }
        #endregion
        #region 保存配置
        private void Editor2_FormClosed(object sender, FormClosedEventArgs e)
        {
            Comm.SaveConfig();
        }
        #endregion

        #region 生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.ucFileExploer1 = new deditor.UI.ucFileExploer();
            this.ucEditor1 = new deditor.UI.ucEditor();
            this.ucTagExploer1 = new deditor.UI.ucTagExploer();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1264, 25);
            this.menuStrip.TabIndex = 0;
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开文件夹ToolStripMenuItem,
            this.保存ToolStripMenuItem});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Text = "文件(&F)";
            // 
            // 打开文件夹ToolStripMenuItem
            // 
            this.打开文件夹ToolStripMenuItem.Name = "打开文件夹ToolStripMenuItem";
            this.打开文件夹ToolStripMenuItem.Text = "打开文件夹(&O)";
            this.打开文件夹ToolStripMenuItem.Click += new System.EventHandler(this.打开文件夹ToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.保存ToolStripMenuItem.Text = "保存(&S)";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // ucFileExploer1
            // 
            this.ucFileExploer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucFileExploer1.Name = "ucFileExploer1";
            this.ucFileExploer1.Size = new System.Drawing.Size(240, 656);
            this.ucFileExploer1.TabIndex = 1;
            // 
            // ucEditor1
            // 
            this.ucEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEditor1.Name = "ucEditor1";
            this.ucEditor1.TabIndex = 2;
            // 
            // ucTagExploer1
            // 
            this.ucTagExploer1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucTagExploer1.Name = "ucTagExploer1";
            this.ucTagExploer1.Size = new System.Drawing.Size(220, 656);
            this.ucTagExploer1.TabIndex = 3;
            // 
            // Editor2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 681);
            this.Controls.Add(this.ucEditor1);
            this.Controls.Add(this.ucTagExploer1);
            this.Controls.Add(this.ucFileExploer1);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Editor2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Editor2_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开文件夹ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private deditor.UI.ucFileExploer ucFileExploer1;
        private deditor.UI.ucEditor ucEditor1;
        private deditor.UI.ucTagExploer ucTagExploer1;
    }
}
