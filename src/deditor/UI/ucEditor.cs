/*
 * A tabbed editor panel: each file opens in its own page of a dockable navigator, and that page
 * holds a SyntaxEditor set up for XML highlighting. Files arrive either from "addfile"/"loadfile"
 * messages on the static MiddleModule bus or from a direct AddFileToEditor call, while "inserttag"
 * messages put text into the selected page's editor. A page's Tag keeps the file path and its
 * editor's Tag keeps the Encoding detected at load. SaveFile reads both back from the selected
 * page to write the file. Each page carries its own Close button, which removes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ActiproSoftware.SyntaxEditor;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System.IO;
using ActiproSoftware.SyntaxEditor.Addons.Xml;

using deditor.api;
using ComponentFactory.Krypton.Docking;

namespace deditor.UI
{
    /// <summary>
    /// 编辑器面板，承载编辑器，可以打开多个文档多个页面  
    /// </summary>
    public class ucEditor : UserControl
    {
        /// <summary>
        /// Each instance subscribes to the static MiddleModule.eventSend, so the event keeps this
        /// control reachable for as long as the subscription lasts; Dispose removes it.
        /// </summary>
        public ucEditor()
        {
            InitializeComponent();
            deditor.api.MiddleModule.eventSend += new deditor.api.Send(MiddleModule_eventSend);
        }

        #region 公共方法
        /// <summary>
        /// Returns null with no pages open; otherwise it relies on AddFileToEditor having made the
        /// SyntaxEditor the selected page's first child control.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.SyntaxEditor ActiveEditor
        {
            get
            {
                if (docknav.Pages.Count == 0)
                {
                    return null;
                }
                else
                {
                    return docknav.SelectedPage.Controls[0] as SyntaxEditor;
                }
            }
        }
        #endregion
        #region 接受通知
        /// <summary>
        /// "addfile" and "loadfile" open a file, "inserttag" inserts the snippet at the caret of the
        /// active editor; anything else, or a message that is not a FormInfo, is ignored.
        /// </summary>
        private void MiddleModule_eventSend(object sender, object msg)
        {
            FormInfo info = msg as FormInfo;
            if (info != null)
            {
                switch (info.frmname)
                {
                    case "loadfile":
                    case "addfile":
                        AddFileToEditor(info.para.ToString());
                        break;
                    case "inserttag":
                        if (ActiveEditor != null)
                        {
                            ActiveEditor.SelectedView.InsertText(info.para.ToString());
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region 添加文件到编辑器
        public void AddFileToEditor(string path)
        {
            // A path that no longer exists shows a message and opens nothing.
            if (!File.Exists(path))
            {
                MessageBox.Show("该文件已经被移除!");
                return;
            }
            // The path in each page's Tag is the duplicate key, compared ordinally, so the same
            // file given with different letter case or as a relative path opens a second tab.
            foreach (KryptonPage item in docknav.Pages)
            {
                if (string.Equals(item.Tag.ToString(), path))
                {
                    docknav.SelectedPage = item;

                    return;
                }
            }
            // The tab shows only the file name, while its tooltip title and body both show the
            // full path.
            KryptonPage kp = new KryptonPage();
            kp.Text = new FileInfo(path).Name;
            kp.ToolTipTitle = path;
            kp.ToolTipBody = path;
            kp.Tag = path;

            XmlSyntaxLanguage xmlsyntax = new XmlSyntaxLanguage();
            SyntaxEditor syntaxEditor = new SyntaxEditor();
            syntaxEditor.Dock = DockStyle.Fill;

            syntaxEditor.Document.Language = xmlsyntax;
            syntaxEditor.Location = new System.Drawing.Point(0, 0);
            syntaxEditor.CurrentLineHighlightingVisible = true;
            // The schema resolver is attached as the document's language data for the XML language
            // set just above.
            XmlSchemaResolver xmlschema = new XmlSchemaResolver();
            syntaxEditor.Document.LanguageData = xmlschema;
            syntaxEditor.Document.Outlining.Mode = OutliningMode.Manual;

            syntaxEditor.LineNumberMarginVisible = true;
            syntaxEditor.WordWrap = WordWrapType.BeyondImage;



            // Must stay the page's first control, because ActiveEditor reads Controls[0].
            kp.Controls.Add(syntaxEditor);

            // The Close button's click goes to o_Click, which finds the page through the button's
            // Owner.
            ButtonSpecAny btnclose = new ButtonSpecAny();
            btnclose.Type = PaletteButtonSpecStyle.Close;
            btnclose.Click += new EventHandler(o_Click);
            kp.ButtonSpecs.AddRange(new ButtonSpecAny[] { btnclose });

            // The page is added and selected before the file is read, so a failed load still
            // leaves an empty tab open.
            docknav.Pages.AddRange(new KryptonPage[] { kp });

            docknav.SelectedPage = kp;
            // TalvovikEncode first gives an encoding name for the file and then the Encoding for
            // that name; that Encoding is used for both loading and saving.
            TalvovikEncode dk = new TalvovikEncode();
            string enc = dk.GetEncodingName(new FileInfo(path));
            Encoding encoding = dk.GetEncoding(enc);
            //读取文件       
            syntaxEditor.Document.LoadFile(path, encoding);
            // SaveFile writes the file back in the encoding it was read in.
            syntaxEditor.Tag = encoding;

            // Focus goes to the new editor so typing starts there at once.
            syntaxEditor.Focus();


        }
        #endregion
        #region 保存文档
        /// <summary>
        /// Writes the active tab's text back to its file in the encoding it was read in; with no
        /// tab open nothing happens.
        /// </summary>
        public void SaveFile()
        {
            SyntaxEditor editor = ActiveEditor;
            if (editor != null)
            {
                // The selected page's Tag gives the path and the editor's Tag gives the Encoding,
                // so the file is written back where and how it was read.
                Comm.WriteFile(docknav.SelectedPage.Tag.ToString(), editor.Document.Text, (Encoding)editor.Tag);
            }
        }
        #endregion
        #region 关闭文档
        /// <summary>
        /// Removes the page that owns the clicked Close button; the text is not saved first.
        /// </summary>
        void o_Click(object sender, EventArgs e)
        {
            ButtonSpecAny bsa = sender as ButtonSpecAny;
            docknav.Pages.Remove(bsa.Owner as KryptonPage);
        }
        #endregion






        #region 生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method, so this detaches the handler added in the constructor.
            deditor.api.MiddleModule.eventSend -= new deditor.api.Send(MiddleModule_eventSend);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.docknav = new KryptonDockableNavigator();
            ((System.ComponentModel.ISupportInitialize)(this.docknav)).BeginInit();
            this.docknav.SuspendLayout();
            this.SuspendLayout();
            // 
            // docknav
            // 
            this.docknav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docknav.Location = new System.Drawing.Point(0, 0);
            this.docknav.Name = "docknav";
            this.docknav.Size = new System.Drawing.Size(1000, 619);
            this.docknav.TabIndex = 1;
            this.docknav.Text = "kryptonDockableNavigator1";
            // 
            // ucEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.docknav);
            this.Name = "ucEditor";
            this.Size = new System.Drawing.Size(1000, 619);
            ((System.ComponentModel.ISupportInitialize)(this.docknav)).EndInit();
            this.docknav.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One page per open file; the only container of editors in this control.
        /// </summary>
        private ComponentFactory.Krypton.Docking.KryptonDockableNavigator docknav;
    }
}
