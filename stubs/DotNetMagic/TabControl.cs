// Stand-in for the Crownwood.DotNetMagic tab control that the host client's screens use: the WinForms TabControl
// with the page members the screens set (Title, Selected, the colours of active and inactive tabs).
using System.ComponentModel;
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls
{
    public class TabControl : System.Windows.Forms.TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance() => new Pages(this);

        /// <summary>A designer's SetChildIndex sets a page's z-order: the order of the tabs stays that of TabPages.</summary>
        class Pages : ControlCollection
        {
            public Pages(TabControl owner) : base(owner) { }
            public override void SetChildIndex(System.Windows.Forms.Control child, int newIndex) { }
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        public string Title { get => Text; set => Text = value; }
        public string ToolTip { get => ToolTipText; set => ToolTipText = value; }

        public bool Selected
        {
            get => (Parent as System.Windows.Forms.TabControl)?.SelectedTab == this;
            set { if (value && Parent is System.Windows.Forms.TabControl tabs) tabs.SelectedTab = this; }
        }

        public Color InactiveBackColor { get; set; }
        public Color InactiveTextBackColor { get; set; }
        public Color InactiveTextColor { get; set; }
        public Color SelectBackColor { get; set; }
        public Color SelectTextBackColor { get; set; }
        public Color SelectTextColor { get; set; }
    }
}
