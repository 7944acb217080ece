// Stand-in for Actipro SyntaxEditor (ActiproSoftware.SyntaxEditor, .Addons.Xml), a commercial
// control that no package registry here serves. It is a plain editable multi-line text box with
// only the members that deditor calls; no highlighting, outlining or line numbers are rebuilt.
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public enum OutliningMode { Manual }

    public enum WordWrapType { BeyondImage }

    public class SyntaxEditor : UserControl
    {
        private readonly TextBox box = new TextBox
        {
            Multiline = true,
            AcceptsReturn = true,
            AcceptsTab = true,
            ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill,
            Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F)
        };

        public SyntaxEditor()
        {
            Controls.Add(box);
            Document = new Document(box);
            SelectedView = new EditorView(box);
        }

        public Document Document { get; private set; }

        public EditorView SelectedView { get; private set; }

        public bool CurrentLineHighlightingVisible { get; set; }

        public bool LineNumberMarginVisible { get; set; }

        public WordWrapType WordWrap { get; set; }

        public new bool Focus()
        {
            return box.Focus();
        }
    }

    public class Document
    {
        private readonly TextBox box;

        internal Document(TextBox box)
        {
            this.box = box;
            Outlining = new DocumentOutlining();
        }

        public object Language { get; set; }

        public object LanguageData { get; set; }

        public DocumentOutlining Outlining { get; private set; }

        public string Text
        {
            get { return box.Text; }
        }

        /// <summary>Reads the whole file in the given encoding into the editor.</summary>
        public void LoadFile(string path, Encoding encoding)
        {
            box.Text = File.ReadAllText(path, encoding);
            box.Select(0, 0);
        }
    }

    public class DocumentOutlining
    {
        public OutliningMode Mode { get; set; }
    }

    public class EditorView
    {
        private readonly TextBox box;

        internal EditorView(TextBox box)
        {
            this.box = box;
        }

        /// <summary>Replaces the selection, or inserts at the caret, and leaves the caret after the text.</summary>
        public void InsertText(string text)
        {
            box.SelectedText = text;
        }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.Xml
{
    public class XmlSyntaxLanguage
    {
    }

    public class XmlSchemaResolver
    {
    }
}
