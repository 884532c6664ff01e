namespace XdataEditor
{
    using System.Windows.Forms;

    partial class RegAppNameDlg
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRegApp = new System.Windows.Forms.Label();
            this.cboRegApp = new System.Windows.Forms.ComboBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRegApp
            // 
            this.lblRegApp.AutoSize = true;
            this.lblRegApp.Location = new System.Drawing.Point(12, 12);
            this.lblRegApp.Name = "lblRegApp";
            this.lblRegApp.Text = "Nom de l'application :";
            // 
            // cboRegApp
            // 
            this.cboRegApp.Location = new System.Drawing.Point(12, 32);
            this.cboRegApp.Name = "cboRegApp";
            this.cboRegApp.Size = new System.Drawing.Size(260, 21);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(116, 66);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 66);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.Text = "Annuler";
            // 
            // RegAppNameDlg
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 101);
            this.Controls.Add(this.lblRegApp);
            this.Controls.Add(this.cboRegApp);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegAppNameDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Application enregistrée";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblRegApp;
        internal ComboBox cboRegApp;
        private Button cmdOK;
        private Button cmdCancel;
    }
}
