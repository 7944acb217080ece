/*
 * A tag palette. At construction it reads an XML file under Comm.root\tag, named by
 * Comm.CurrentTag, and builds one collapsible header group per "group" element, with one button
 * per "tag" child. A button's Tag holds the tag's "value" text and its tooltip shows the "tips"
 * text. Clicking a button sends an "inserttag" message through MiddleModule, which ucEditor
 * inserts into its active editor. Clicking a group header toggles that group open or shut.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using ComponentFactory.Krypton.Toolkit;
using deditor.api;

namespace deditor.UI
{
    public class ucTagExploer : UserControl
    {

        public ucTagExploer()
        {
            InitializeComponent();
            // Tags are loaded once, here; a later change to Comm.CurrentTag does not rebuild the
            // palette.
            LoadXmlTag();
        }

        #region LoadXmlTag 加载基础标签xml
        private void LoadXmlTag()
        {
            try
            {
                this.Text = "都客编辑器   当前标签为:"+Comm.CurrentTag;
                //读取标签信息文件，加载到半透面版上
                string xpath = Comm.root+"\\tag\\"+ Comm.CurrentTag;
                
                // A missing file, a missing "tags" node or a group or tag lacking an expected
                // attribute or child throws, and is caught below.
                XmlNode xn = XMLHelper.GetXmlNodeByXpath(xpath, "tags");
                
                //遍历分组节点
                XmlNodeList xnf = xn.SelectNodes("group");
                foreach (XmlNode first in xnf)
                {
                    //手风琴标签
                    KryptonHeaderGroup hgroup = new KryptonHeaderGroup();
                    hgroup.AccessibleName = "";
                    hgroup.AutoSize = true;

                    // The arrow is the group's first button spec; hgroup_MouseDown reads it as
                    // ButtonSpecs[0] to flip it.
                    ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup arrow = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();

                    arrow.Type = PaletteButtonSpecStyle.ArrowDown;
                    hgroup.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] { arrow });

                    hgroup.Size = new System.Drawing.Size(200, 503);
                    hgroup.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

                    hgroup.Dock = System.Windows.Forms.DockStyle.Top;
                    hgroup.HeaderVisibleSecondary = false;
                    hgroup.Location = new System.Drawing.Point(0, 2);


                    hgroup.ValuesPrimary.Heading = first.Attributes["name"].InnerText;
                    hgroup.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;

                    //遍历该分组下的标签
                    int margintop = 2;
                    foreach (XmlNode second in first.SelectNodes("tag"))
                    {
                        KryptonButton btn = new KryptonButton();
                        btn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        // Buttons stack downward one pixel apart; with a height of 25 their tops
                        // run 2, 28, 54 and so on.
                        btn.Top = margintop;
                        btn.Left = 2;
                        btn.Size = new System.Drawing.Size(193, 25);
                        btn.Margin = new Padding(20);
                        btn.Text = second.Attributes["name"].InnerText;
                        // The inner text of the "value" child is what gets inserted into the
                        // editor on click.
                        btn.Tag = second.SelectSingleNode("value").InnerText;
                        btn.AutoSize = true;
                        
                        tooltips.SetToolTip(btn, second.SelectSingleNode("tips").InnerText);
                        btn.Click += new EventHandler(tagbtn_Click);
                        hgroup.Panel.Controls.Add(btn);
                        margintop = margintop + btn.Height + 1;
                        
                    }
                    //手风琴点击事件
                    
                    hgroup.MouseDown += new MouseEventHandler(hgroup_MouseDown);
                    
                    // Groups start collapsed; AutoCollapseArrow is off, so the arrow changes only
                    // in hgroup_MouseDown.
                    hgroup.Collapsed = true;
                    hgroup.AutoCollapseArrow = false;
                    hgroup.AllowButtonSpecToolTips = false;
                    this.Controls.Add(hgroup);
                }

            }
            catch (Exception e1)
            {
                // One message covers any failure, and groups added before it stay on the panel.
                MessageBox.Show("标签文件加载失败：" + e1.Message);
            }
        }
        #endregion
        #region 标签按钮事件
        private void tagbtn_Click(object sender, EventArgs e)
        {
            Monitor.Enter(this);
            try
            {
                // The clipboard is cleared before and after, so the tag value sits there only
                // while the message is sent, and anything the user had copied is lost.
                Clipboard.Clear();

                KryptonButton tagbtn = sender as KryptonButton;

                // Clipboard.SetText rejects an empty string, so an empty value skips this step but
                // is still sent.
                if (tagbtn.Tag.ToString() != "")
                {
                    Clipboard.SetText(tagbtn.Tag.ToString());
                }

                //通知中间人向deditor发送待插入的字符串
               
                FormInfo info = new FormInfo();
                info.frmname = "inserttag";
                info.para = tagbtn.Tag.ToString();
                // With no file open in ucEditor the message changes nothing.
                MiddleModule.SendMessage(this, info);
                
                Clipboard.Clear();
            }
            finally
            {
                Monitor.Exit(this);
            }

        }
        

        #endregion
        #region 手风琴点击事件
        /// <summary>
        /// Any mouse down on the group control toggles it, and the arrow then points down when
        /// collapsed and up when expanded.
        /// </summary>
        private void hgroup_MouseDown(object sender, MouseEventArgs e)
        {
            KryptonHeaderGroup kh=sender as KryptonHeaderGroup;

            if(kh!=null)
            {
                kh.Collapsed = !kh.Collapsed;

                kh.ButtonSpecs[0].Type = kh.Collapsed ? PaletteButtonSpecStyle.ArrowDown : PaletteButtonSpecStyle.ArrowUp;   
            }
        }
        #endregion

        #region 生成的代码
        /// <summary>
        /// This control subscribes to nothing on MiddleModule, so there is no handler to remove
        /// here.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.tooltips = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ucTagExploer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "ucTagExploer";
            this.Size = new System.Drawing.Size(246, 703);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One ToolTip shared by every tag button, holding each tag's "tips" text.
        /// </summary>
        private System.Windows.Forms.ToolTip tooltips;
    }
}
