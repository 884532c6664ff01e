namespace XdataEditor
{
    using System.Windows.Forms;

    /// <summary>
    /// Liste des types de XDONNEES que l'on peut ajouter, chacun précédé de son code.
    /// </summary>
    public partial class XdataTypeDlg : Form
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public XdataTypeDlg()
        {
            InitializeComponent();
        }
    }
}
