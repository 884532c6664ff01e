namespace XdataEditor
{
    using System.Windows.Forms;

    partial class GetValueDlg
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVal = new System.Windows.Forms.Label();
            this.txtVal = new System.Windows.Forms.TextBox();
            this.cmdSel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblVal
            // 
            this.lblVal.AutoSize = true;
            this.lblVal.Location = new System.Drawing.Point(12, 12);
            this.lblVal.Name = "lblVal";
            // 
            // txtVal
            // 
            this.txtVal.Location = new System.Drawing.Point(12, 32);
            this.txtVal.Name = "txtVal";
            this.txtVal.Size = new System.Drawing.Size(260, 20);
            // 
            // cmdSel
            // 
            this.cmdSel.Location = new System.Drawing.Point(12, 66);
            this.cmdSel.Name = "cmdSel";
            this.cmdSel.Size = new System.Drawing.Size(90, 23);
            this.cmdSel.Text = "Désigner <";
            this.cmdSel.Click += new System.EventHandler(this.cmdSel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(116, 66);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 66);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.Text = "Annuler";
            // 
            // GetValueDlg
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 101);
            this.Controls.Add(this.lblVal);
            this.Controls.Add(this.txtVal);
            this.Controls.Add(this.cmdSel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetValueDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Valeur";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal Label lblVal;
        internal TextBox txtVal;
        internal Button cmdSel;
        private Button cmdOK;
        private Button cmdCancel;
    }
}
