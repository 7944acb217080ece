// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit, .Navigator, .Docking), which
// no package registry here serves. It is built on the plain Windows Forms controls and holds only
// the members that deditor calls; no palette or docking is rebuilt.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteModeManager { Office2007Blue }

    public enum PaletteButtonSpecStyle { Close, ArrowUp, ArrowDown }

    public enum HeaderStyle { Secondary }

    public class KryptonButton : Button
    {
    }

    /// <summary>A small button shown by its owner; Owner is the control it was added to.</summary>
    public class ButtonSpec
    {
        internal readonly Button Button = new Button { Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat };
        private PaletteButtonSpecStyle type;

        public ButtonSpec()
        {
            Button.Click += (s, e) => { if (Click != null) Click(this, e); };
        }

        public event EventHandler Click;

        public object Owner { get; internal set; }

        public PaletteButtonSpecStyle Type
        {
            get { return type; }
            set
            {
                type = value;
                Button.Text = value == PaletteButtonSpecStyle.Close ? "×" : value == PaletteButtonSpecStyle.ArrowUp ? "▲" : "▼";
            }
        }
    }

    public class ButtonSpecAny : ButtonSpec
    {
    }

    public class ButtonSpecHeaderGroup : ButtonSpec
    {
    }

    /// <summary>Adds each spec's button to the host control and makes the owner its Owner.</summary>
    public class ButtonSpecCollection<T> : Collection<T> where T : ButtonSpec
    {
        private readonly Control owner;
        private readonly Control host;

        public ButtonSpecCollection(Control owner, Control host)
        {
            this.owner = owner;
            this.host = host;
        }

        public void AddRange(T[] specs)
        {
            foreach (T spec in specs)
            {
                Add(spec);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            host.Controls.Add(item.Button);
        }
    }

    /// <summary>A header bar over a panel; collapsing hides the panel and leaves the header.</summary>
    public class KryptonHeaderGroup : Control
    {
        private readonly Label header = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Panel headerBar = new Panel { Dock = DockStyle.Top, Height = 26 };
        private int expandedHeight;
        private bool collapsed;

        public KryptonHeaderGroup()
        {
            Panel = new Panel { Dock = DockStyle.Fill };
            headerBar.Controls.Add(header);
            Controls.Add(Panel);
            Controls.Add(headerBar);
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecHeaderGroup>(this, headerBar);
            ValuesPrimary = new HeaderValues(header);
            StateNormal = new HeaderState(header);
            header.MouseDown += (s, e) => OnMouseDown(e);
        }

        public ButtonSpecCollection<ButtonSpecHeaderGroup> ButtonSpecs { get; private set; }

        public HeaderValues ValuesPrimary { get; private set; }

        public HeaderState StateNormal { get; private set; }

        public HeaderStyle HeaderStylePrimary { get; set; }

        public bool HeaderVisibleSecondary { get; set; }

        public bool AutoCollapseArrow { get; set; }

        public bool AllowButtonSpecToolTips { get; set; }

        public Panel Panel { get; private set; }

        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                if (value == collapsed)
                {
                    return;
                }
                collapsed = value;
                if (collapsed)
                {
                    expandedHeight = Height;
                }
                Panel.Visible = !collapsed;
                Height = collapsed ? headerBar.Height : expandedHeight;
            }
        }
    }

    public class HeaderValues
    {
        private readonly Label header;

        internal HeaderValues(Label header)
        {
            this.header = header;
        }

        public string Heading
        {
            get { return header.Text; }
            set { header.Text = value; }
        }
    }

    /// <summary>Stands for the state, header, content and short-text levels at once: all reach the header's font.</summary>
    public class HeaderState
    {
        private readonly Label header;

        internal HeaderState(Label header)
        {
            this.header = header;
        }

        public HeaderState HeaderPrimary { get { return this; } }

        public HeaderState Content { get { return this; } }

        public HeaderState ShortText { get { return this; } }

        public Font Font
        {
            get { return header.Font; }
            set { header.Font = value; }
        }
    }
}

namespace ComponentFactory.Krypton.Navigator
{
    using ComponentFactory.Krypton.Toolkit;

    /// <summary>A tab page whose button specs stand at its right edge.</summary>
    public class KryptonPage : TabPage
    {
        public KryptonPage()
        {
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecAny>(this, this);
        }

        public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs { get; private set; }

        public string ToolTipTitle { get; set; }

        public string ToolTipBody
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }
}

namespace ComponentFactory.Krypton.Docking
{
    using ComponentFactory.Krypton.Navigator;

    public class KryptonDockableNavigator : TabControl, ISupportInitialize
    {
        public KryptonDockableNavigator()
        {
            ShowToolTips = true;
        }

        public TabPageCollection Pages { get { return TabPages; } }

        public KryptonPage SelectedPage
        {
            get { return SelectedTab as KryptonPage; }
            set { SelectedTab = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
