using System.Windows.Forms;
using deditor.api;

namespace deditor
{
    /// <summary>
    /// 标签窗口：只有标签面板
    /// </summary>
    public class TagsFrm : Form
    {
        public TagsFrm()
        {
            // The tag panel reads Comm.CurrentTag while it is created, so the settings load first.
            Comm.InitConfig();
            InitializeComponent();
            this.Text = ucTagExploer1.Text;
        }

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
            this.ucTagExploer1 = new deditor.UI.ucTagExploer();
            this.SuspendLayout();
            // 
            // ucTagExploer1
            // 
            this.ucTagExploer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTagExploer1.Name = "ucTagExploer1";
            this.ucTagExploer1.TabIndex = 0;
            // 
            // TagsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 703);
            this.Controls.Add(this.ucTagExploer1);
            this.Name = "TagsFrm";
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private deditor.UI.ucTagExploer ucTagExploer1;
    }
}
