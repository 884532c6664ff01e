namespace XdataEditor
{
    using System.Windows.Forms;
    using System.ComponentModel;

    partial class XdataEditForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XdataEditForm));
            this.grpRegApp = new System.Windows.Forms.GroupBox();
            this.cmdRegApp = new System.Windows.Forms.Button();
            this.cboRegApp = new System.Windows.Forms.ComboBox();
            this.lstXdata = new System.Windows.Forms.ListBox();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxDel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdDel = new System.Windows.Forms.Button();
            this.cmdTop = new System.Windows.Forms.Button();
            this.cmdUp = new System.Windows.Forms.Button();
            this.cmdDown = new System.Windows.Forms.Button();
            this.cmdBottom = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpRegApp.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRegApp
            // 
            this.grpRegApp.Controls.Add(this.cmdRegApp);
            this.grpRegApp.Controls.Add(this.cboRegApp);
            resources.ApplyResources(this.grpRegApp, "grpRegApp");
            this.grpRegApp.Name = "grpRegApp";
            this.grpRegApp.TabStop = false;
            // 
            // cmdRegApp
            // 
            resources.ApplyResources(this.cmdRegApp, "cmdRegApp");
            this.cmdRegApp.Name = "cmdRegApp";
            this.cmdRegApp.UseVisualStyleBackColor = true;
            this.cmdRegApp.Click += new System.EventHandler(this.cmdRegApp_Click);
            // 
            // cboRegApp
            // 
            this.cboRegApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRegApp.FormattingEnabled = true;
            resources.ApplyResources(this.cboRegApp, "cboRegApp");
            this.cboRegApp.Name = "cboRegApp";
            this.cboRegApp.SelectedIndexChanged += new System.EventHandler(this.cboRegApp_SelectedIndexChanged);
            // 
            // lstXdata
            // 
            resources.ApplyResources(this.lstXdata, "lstXdata");
            this.lstXdata.ContextMenuStrip = this.ctxMenu;
            this.lstXdata.FormattingEnabled = true;
            this.lstXdata.MinimumSize = new System.Drawing.Size(282, 134);
            this.lstXdata.Name = "lstXdata";
            this.lstXdata.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstXdata_MouseDoubleClick);
            this.lstXdata.SelectedIndexChanged += new System.EventHandler(this.lstXdata_SelectedIndexChanged);
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxCopy,
            this.toolStripSeparator1,
            this.ctxAdd,
            this.ctxEdit,
            this.ctxDel});
            this.ctxMenu.Name = "ctxMenu";
            resources.ApplyResources(this.ctxMenu, "ctxMenu");
            this.ctxMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenu_Opening);
            // 
            // ctxCopy
            // 
            this.ctxCopy.Name = "ctxCopy";
            resources.ApplyResources(this.ctxCopy, "ctxCopy");
            this.ctxCopy.Click += new System.EventHandler(this.ctxCopy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // ctxAdd
            // 
            this.ctxAdd.Name = "ctxAdd";
            resources.ApplyResources(this.ctxAdd, "ctxAdd");
            this.ctxAdd.Click += new System.EventHandler(this.ctxAdd_Click);
            // 
            // ctxEdit
            // 
            this.ctxEdit.Name = "ctxEdit";
            resources.ApplyResources(this.ctxEdit, "ctxEdit");
            this.ctxEdit.Click += new System.EventHandler(this.ctxEdit_Click);
            // 
            // ctxDel
            // 
            this.ctxDel.Name = "ctxDel";
            resources.ApplyResources(this.ctxDel, "ctxDel");
            this.ctxDel.Click += new System.EventHandler(this.ctxDel_Click);
            // 
            // cmdEdit
            // 
            resources.ApplyResources(this.cmdEdit, "cmdEdit");
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdAdd
            // 
            resources.ApplyResources(this.cmdAdd, "cmdAdd");
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdDel
            // 
            resources.ApplyResources(this.cmdDel, "cmdDel");
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.UseVisualStyleBackColor = true;
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // cmdTop
            // 
            resources.ApplyResources(this.cmdTop, "cmdTop");
            this.cmdTop.Name = "cmdTop";
            this.cmdTop.UseVisualStyleBackColor = true;
            this.cmdTop.Click += new System.EventHandler(this.cmdTop_Click);
            // 
            // cmdUp
            // 
            resources.ApplyResources(this.cmdUp, "cmdUp");
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.UseVisualStyleBackColor = true;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // cmdDown
            // 
            resources.ApplyResources(this.cmdDown, "cmdDown");
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.UseVisualStyleBackColor = true;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdBottom
            // 
            resources.ApplyResources(this.cmdBottom, "cmdBottom");
            this.cmdBottom.Name = "cmdBottom";
            this.cmdBottom.UseVisualStyleBackColor = true;
            this.cmdBottom.Click += new System.EventHandler(this.cmdBottom_Click);
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // XdataEditForm
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ControlBox = false;
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdBottom);
            this.Controls.Add(this.cmdDown);
            this.Controls.Add(this.cmdUp);
            this.Controls.Add(this.cmdTop);
            this.Controls.Add(this.cmdDel);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.lstXdata);
            this.Controls.Add(this.grpRegApp);
            this.Name = "XdataEditForm";
            this.grpRegApp.ResumeLayout(false);
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox grpRegApp;
        private Button cmdRegApp;
        private ComboBox cboRegApp;
        private ListBox lstXdata;
        private Button cmdEdit;
        private Button cmdAdd;
        private Button cmdDel;
        private Button cmdTop;
        private Button cmdUp;
        private Button cmdDown;
        private Button cmdBottom;
        private Button cmdOK;
        private Button cmdCancel;
        private ContextMenuStrip ctxMenu;
        private ToolStripMenuItem ctxCopy;
        private ToolStripMenuItem ctxEdit;
        private ToolStripMenuItem ctxDel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ctxAdd;
    }
}
