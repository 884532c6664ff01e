namespace XdataEditor
{
    using System.Windows.Forms;

    partial class XdataTypeDlg
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstType = new System.Windows.Forms.ListBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstType
            // 
            // Only the opening brace holds "{": cmdAdd_Click tells the two 1002 items apart by it.
            this.lstType.Items.AddRange(new object[] {
            "1000 Chaîne",
            "1002 Accolade ouvrante {",
            "1002 Accolade fermante }",
            "1003 Nom de calque",
            "1005 Maintien d'entité",
            "1010 Point",
            "1011 Position universelle",
            "1012 Déplacement universel",
            "1013 Direction universelle",
            "1040 Réel",
            "1041 Distance",
            "1042 Facteur d'échelle",
            "1070 Entier 16 bits",
            "1071 Entier 32 bits"});
            this.lstType.Location = new System.Drawing.Point(12, 12);
            this.lstType.Name = "lstType";
            this.lstType.Size = new System.Drawing.Size(260, 200);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(116, 220);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 220);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.Text = "Annuler";
            // 
            // XdataTypeDlg
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 255);
            this.Controls.Add(this.lstType);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XdataTypeDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Type de XDONNEES";
            this.ResumeLayout(false);
        }

        #endregion

        internal ListBox lstType;
        private Button cmdOK;
        private Button cmdCancel;
    }
}
