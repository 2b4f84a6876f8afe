// Stand-in for the host client's tab controls (iMedica.Prm.Client.UI.BaseControls), over the DotNetMagic stand-in.
namespace iMedica.Prm.Client.UI.BaseControls
{
    public class PrmTabControl : Crownwood.DotNetMagic.Controls.TabControl { }

    public class PrmTabPage : Crownwood.DotNetMagic.Controls.TabPage, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
