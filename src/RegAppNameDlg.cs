namespace XdataEditor
{
    using System.Windows.Forms;

    /// <summary>
    /// Demande le nom d'une application enregistrée, existante ou nouvelle.
    /// </summary>
    public partial class RegAppNameDlg : Form
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public RegAppNameDlg()
        {
            InitializeComponent();
        }
    }
}
