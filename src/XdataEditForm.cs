namespace XdataEditor
{
    #region Espaces de noms

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using System.ComponentModel;

    using Application = Autodesk.AutoCAD.ApplicationServices.Application;

    #endregion

    public partial class XdataEditForm : Form
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public XdataEditForm()
        {
            // The command works on the document that is active when the form is built. _db and _ed
            // are static and are shared by every instance.
            _doc = Application.DocumentManager.MdiActiveDocument;
            _db = _doc.Database;
            _ed = _doc.Editor;

            _xdata = new List<TypedValue>();
            _appNames = new List<string>();
            _changed = false;

            InitializeComponent();
        }

        #region Commandes AutoCAD

        /// <summary>
        /// Commande XDEDIT.
        /// </summary>
        [CommandMethod("XDEDIT")]
        public void XdataEdit()
        {
            // détermine l'utilisation de la langue française ou anglaise
            _en = CultureInfo.CurrentCulture.Name.StartsWith("en-");

            // sélection de l'entité
            const string PROMPT = "\nSelect an entity: ";
            const string PROMPTF = "\nSélectionnez une entité: ";
            string msg = _en ? PROMPT : PROMPTF;
            var options = new PromptEntityOptions(msg);
            options.AllowNone = false;
            PromptEntityResult entres = _ed.GetEntity(options);

            // pas d'entité sélectionnée
            if (entres.Status != PromptStatus.OK)
                return;

            _objId = entres.ObjectId;

            // démarre une transaction
            using (Transaction tr = _db.TransactionManager.StartTransaction())
            {
                _appNames.Clear();
                Entity ent = tr.GetObject(_objId, OpenMode.ForRead) as Entity;

                // contrôle des liens XDONNEES de l'entité
                ResultBuffer rb = ent.XData;
                if (rb != null)
                {
                    // liste des applications
                    foreach (var i in rb)
                    {
                        // TypeCode is a short, hence the cast for the comparison.
                        if (i.TypeCode == (Int16)DxfCode.ExtendedDataRegAppName)
                            _appNames.Add(i.Value as string);
                    }

                    // instanciation
                    _curApp = _appNames[0];
                    // The first name found is shown first.
                    GetXdataList(_curApp);
                    FillRegApps();
                    FillXdatas();
                    // Setting the index raises cboRegApp_SelectedIndexChanged, which clears and
                    // reloads _xdata. _changed is false here, so no save prompt appears.
                    this.cboRegApp.SelectedIndex = 0;
                    this.cmdDel.Enabled = false;
                    this.cmdEdit.Enabled = false;
                }
                    // pas de liens à des entités
                else
                {
                    GetRegApp();
                    // An empty name list means the name dialog was cancelled, so the command ends
                    // without showing the form.
                    if (_appNames.Count == 0)    // Esc
                        return;
                }

                // invite de XDONNEES
                DialogResult res = Application.ShowModalDialog(this);

                // contrôle du retour
                if (res.Equals(DialogResult.OK))
                    SaveChange();  // enregistre les modifications
                else
                    _changed = false;

                // The transaction only reads here. Saving runs in its own locked transaction
                // inside SaveChange.
                tr.Commit();
            }
        }

        #endregion

        #region Accès

        /// <summary>
        /// Code XDONNEES en cours.
        /// </summary>
        internal static Int32 CurCode
        {
            // These members are static so that the value dialogs can read the current code and
            // exchange the value without a reference to this form.
            get { return _curCode; }
        }

        /// <summary>
        /// Expression XDONNEES en cours.
        /// </summary>
        internal static object CurVal
        {
            get { return _curVal; }
            set { _curVal = value; }
        }

        /// <summary>
        /// Accès à la base de donnée.
        /// </summary>
        internal static Database DB
        {
            get { return _db; }
        }

        /// <summary>
        /// Accès à l'éditeur.
        /// </summary>
        internal static Editor Ed
        {
            get { return _ed; }
        }

        /// <summary>
        /// Accès à la valeur de la langue de l'interface AutoCAD
        /// </summary>
        internal static bool Eng
        {
            get { return _en; }
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Obtient le nom de l'application enregistrée
        /// </summary>
        private void GetRegApp()
        {
            // démarre une transaction
            using (Transaction tr = _db.TransactionManager.StartTransaction())
            {
                RegAppNameDlg dlg = new RegAppNameDlg();

                // ouvre en écriture la table des applications enregistrées
                RegAppTable rat = tr.GetObject(_db.RegAppTableId, OpenMode.ForWrite) as RegAppTable;
                foreach (ObjectId rid in rat)
                {
                    RegAppTableRecord regapp = tr.GetObject(rid, OpenMode.ForRead) as RegAppTableRecord;
                    dlg.cboRegApp.Items.Add(regapp.Name);
                }

                // appelle la boîte de dialogue pour lire le nom de l'application
                string appName;
                while (true)
                {
                    DialogResult res = Application.ShowModalDialog(dlg);

                    // cancel
                    if (!res.Equals(DialogResult.OK))
                        return;

                    appName = dlg.cboRegApp.Text.ToUpper();
                    // A name is accepted if it is already registered, or if it is not empty and
                    // holds only letters, digits, _, $ and -. Upper-casing comes first, so both
                    // tests see the upper-case form.
                    if (rat.Has(appName) || appName != string.Empty && !Regex.Match(appName, @"[^a-zA-Z0-9_$-]").Success)
                        break;

                    string msg = _en ? "Needs a valid application name" : "Nécessite un nom d'application valide";
                    Application.ShowAlertDialog(msg);

                    // The rejected text is put back so the user can correct it instead of retyping
                    // it.
                    dlg.cboRegApp.SelectedText = appName;
                    dlg.cboRegApp.Focus();
                }
                // This is reached only by the break, so appName has passed the check above.
                _curApp = appName;

                // contrôle existence
                if (!_appNames.Contains(_curApp))
                {
                    _appNames.Add(_curApp);
                    this.cboRegApp.Items.Add(_curApp);
                    this.cboRegApp.SelectedItem = _curApp;
                    lstXdata.Items.Clear();
                    _xdata.Clear();
                    // A new application's buffer starts with its name entry, keeping _xdata[0] as
                    // the name for FillXdatas and SaveChange.
                    _xdata.Add(new TypedValue((Int32)DxfCode.ExtendedDataRegAppName, _curApp));
                }
                else
                {
                    this.cboRegApp.SelectedItem = _curApp;
                    lstXdata.Items.Clear();
                    _xdata.Clear();
                    GetXdataList(_curApp);
                    FillXdatas();
                }

                this.cmdDel.Enabled = false;
                this.cmdEdit.Enabled = false;
                // Switching applications through this dialog discards any pending edits, which
                // have already been offered for saving by the caller.
                _changed = false;

                tr.Commit();
            }
        }

        /// <summary>
        /// Obytient la lise XDONNEES
        /// </summary>
        /// <param name="appName">Nom de l'application</param>
        private void GetXdataList(string appName)
        {
            // démarre une transaction
            using (Transaction tr = _db.TransactionManager.StartTransaction())
            {
                Entity ent = tr.GetObject(_objId, OpenMode.ForRead) as Entity;

                // si des XDONNEES existent
                if (ent.GetXDataForApplication(appName) != null)
                {
                    // liste les xdonnées
                    foreach (var o in ent.GetXDataForApplication(appName))
                    {
                        // The returned buffer includes the name entry, so _xdata[0] is the
                        // application name.
                        _xdata.Add(o);
                    }
                }
                // une application sans XDONNEES sur l'entité commence par son nom
                else
                    _xdata.Add(new TypedValue((Int32)DxfCode.ExtendedDataRegAppName, appName));

                tr.Commit();
            }
        }

        /// <summary>
        /// Charge la correspondance code-expression dans la liste de la boîte de dialogue.
        /// </summary>
        private void FillXdatas()
        {
            this.lstXdata.Items.Clear();

            // The list box shows _xdata from index 1 onward, because _xdata[0] always holds the
            // application name entry; list row i is therefore _xdata[i + 1] throughout this form.
            for (Int32 i = 1; i < _xdata.Count; i++)
            {
                TypedValue tv = _xdata[i];

                // code pour les réels
                switch (tv.TypeCode)
                {
                    case (Int32)DxfCode.ExtendedDataReal:
                    case (Int32)DxfCode.ExtendedDataDist:
                    case (Int32)DxfCode.ExtendedDataScale:
                        // Real, distance and scale values go through Converter.DistanceToString.
                        // All other values use their ToString form.
                        this.lstXdata.Items.Add(String.Format("{0}\t{1}", tv.TypeCode, Converter.DistanceToString((Double)tv.Value)));
                        break;
                    default:
                        this.lstXdata.Items.Add(String.Format("{0}\t{1}", tv.TypeCode, tv.Value.ToString()));
                        break;
                }
            }
        }

        /// <summary>
        /// Charge les applications dans la liste déroulante de la boîte de dialogue 
        /// </summary>
        private void FillRegApps()
        {
            this.cboRegApp.Items.Clear();
            for (Int32 i = 0; i < _appNames.Count; i++)
                this.cboRegApp.Items.Add(_appNames[i]);
        }

        /// <summary>
        /// Enregistre le lien aux donnée XDONNEES
        /// </summary>
        private void SaveChange()
        {
            // capture les exceptions
            try
            {
                // lock le dessin, pour les accès en LISP
                using (DocumentLock docLock = _doc.LockDocument())
                using (Transaction tr = _db.TransactionManager.StartTransaction())
                {
                    Entity ent = tr.GetObject(_objId, OpenMode.ForWrite) as Entity;
                    ResultBuffer rb = new ResultBuffer();

                    // si l'application n'existe pas
                    RegAppTable rat = tr.GetObject(_db.RegAppTableId, OpenMode.ForRead) as RegAppTable;
                    if (!rat.Has(_curApp))
                    {
                        // The table was opened for read; it must be upgraded before a new record
                        // can be added.
                        rat.UpgradeOpen();
                        RegAppTableRecord regapp = new RegAppTableRecord();
                        regapp.Name = _curApp;
                        rat.Add(regapp);
                        // A new record must be added to the transaction, or it is not committed
                        // with it.
                        tr.AddNewlyCreatedDBObject(regapp, true);
                    }

                    // écrit le code XDONNEES pour l'application en cours
                    foreach (TypedValue i in _xdata)
                        rb.Add(i);

                    // Assigning XData replaces only the groups of the applications named in the
                    // buffer. This writes the current application's group; a buffer holding just
                    // the name entry clears that application's data.
                    ent.XData = rb;

                    // test, pour supprimer le nom d'une application sans XDONNEES
                    if (_xdata.Count < 2)
                        _appNames.Remove(_curApp);

                    // sélectionne les xdonnées de toutes les applications
                    rb = new ResultBuffer();
                    // The buffer is rebuilt from the other applications' groups and assigned
                    // again, so their data is rewritten with the current application left as
                    // written above.
                    foreach (string appName in _appNames)
                    {
                        // pour toutes les applications autre que l'application en cours
                        if (appName != _curApp)
                        {
                            // This is read from the entity after the first assignment, so it
                            // reflects the state just written inside this transaction.
                            ResultBuffer rbApp = ent.GetXDataForApplication(appName);
                            // si des xdonnée autre que l'application exisent
                            if (rbApp != null)
                                foreach (TypedValue tv in rbApp)
                                    rb.Add(tv);
                        }
                    }

                    // ajoute les xdonnées des autres applications
                    ent.XData = rb;

                    tr.Commit();
                }

                // This is reached only when no exception was thrown, so after a failed save
                // _changed keeps its value and the edits are still counted as unsaved.
                _changed = false;
            }


            // ERREUR AUTOCAD
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                string msg = _en ? "AutoCAD error: " : "\nErreur AutoCAD: ";
                _ed.WriteMessage(msg + ex.Message + ex.StackTrace);
            }

            // ERREUR SYSTEME
            catch (System.Exception ex)
            {
                string msg = _en ? "System error: " : "\nErreur système: ";
                _ed.WriteMessage(msg + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Retourne true si les crochets sont appariés
        /// </summary>
        /// <returns></returns>
        private Boolean BalancedBrackets()
        {
            Int32 openBrackets = 0;

            // contrôle l'apariement des }
            foreach (var t in _xdata)
            {
                if (t.TypeCode == (Int32)DxfCode.ExtendedDataControlString)
                {
                    // Any control string other than "{" counts as a closing bracket.
                    if ((string)t.Value == "{")
                        openBrackets++;
                    else
                    {
                        openBrackets--;
                        // A closing bracket before its opening one fails at once, even if the
                        // final count would come out to zero.
                        if (openBrackets < 0) return false;
                    }
                }
            }

            // For example, "{", "{", "}" leaves a count of 1, which is unbalanced.
            return openBrackets == 0;
        }

        /// <summary>
        /// Retourne la traduction de la valeur pour la liste des XDONNEES
        /// </summary>
        private string ValueToString(object value)
        {
            // pour les points
            if (value.GetType() == typeof(Point3d))
            {
                Point3d pt = (Point3d)value;
                // Points are shown as x,y,z so that the value can be edited back in the same text
                // form.
                return string.Format("{0},{1},{2}", pt.X, pt.Y, pt.Z);
            }

            // autres types
            return value.ToString();
        }
        #endregion

        #region Window form events

        /// <summary>
        /// Change l'application dans la liste déroulante
        /// </summary>
        private void cboRegApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // si XDONNEES modifiées pour l'application, invite à l'enregistrement
            if (_changed)
            {
                // invite l'utilisateur
                string msg = _en ? "Save modifications ?" : "Enregistrer les modifications ?";
                DialogResult res = MessageBox.Show(msg, "XDEDIT", 
                                                   MessageBoxButtons.YesNo, 
                                                   MessageBoxIcon.Question);
                if (res.Equals(DialogResult.Yes))
                    SaveChange();
            }

            // recharge les xdonnées pour la nouvelle application
            _curApp = cboRegApp.Text;
            // _xdata must be cleared first, because GetXdataList only appends.
            _xdata.Clear();
            GetXdataList(_curApp);
            FillXdatas();
            // la liste rechargée n'a pas de sélection
            this.cmdDel.Enabled = false;
            this.cmdEdit.Enabled = false;
            _changed = false;
        }

        /// <summary>
        /// Ajoute une nouvelle application dans la base de donnée
        /// </summary>
        private void cmdRegApp_Click(object sender, EventArgs e)
        {
            // interaction avec l'utilisateur, masque la boîte de dialogue XDONNEES
            using (_ed.StartUserInteraction(this))
            // démarre une transaction
            using (Transaction tr = _db.TransactionManager.StartTransaction())
            {
                // si XDONNEES modifiées pour l'application, invite à l'enregistrement
                if (_changed)
                {
                    // invite l'utilisateur
                    string msg = _en ? "Save modifications ?" : "Enregistrer les modifications ?";
                    DialogResult res = MessageBox.Show(msg, "XDEDIT", 
                                                       MessageBoxButtons.YesNo, 
                                                       MessageBoxIcon.Question);
                    if (res.Equals(DialogResult.Yes))
                        SaveChange();
                }

                // GetRegApp resets _changed, so edits the user chose not to save are dropped.
                GetRegApp();
            }
        }

        /// <summary>
        /// Double-clic sur la liste, modifie.
        /// </summary>
        private void lstXdata_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on empty space leaves no selection, and editing needs a row.
            if (this.lstXdata.SelectedIndex > -1)
                cmdEdit_Click(sender, e);
        }

        /// <summary>
        /// Clic sur la liste.
        /// </summary>
        private void lstXdata_SelectedIndexChanged(object sender, EventArgs e)
        {
            // active les boutons
            if (-1 < lstXdata.SelectedIndex)
            {
                cmdEdit.Enabled = true;
                cmdDel.Enabled = true;
            }
        }

        /// <summary>
        /// Déplace l'élément au sommet de la liste.
        /// </summary>
        private void cmdTop_Click(object sender, EventArgs e)
        {
            // élément sélectionné dans la liste
            Int32 index = this.lstXdata.SelectedIndex;

            // élément non sélectionné ?
            if (index > 0)
            {
                // extrait et réinsert l'élément
                TypedValue v = _xdata[index + 1];
                _xdata.RemoveAt(index + 1);
                // Inserting at 1 puts the item just after the name entry, which is list row 0.
                _xdata.Insert(1, v);

                // rafraîchit la liste
                lstXdata.Items.Clear();
                FillXdatas();
                lstXdata.SelectedIndex = 0;
                _changed = true;
            }
        }

        /// <summary>
        /// Déplace l'élément d'un rang vers le haut
        /// </summary>
        private void cmdUp_Click(object sender, EventArgs e)
        {
            // élément sélectionné dans la liste
            Int32 index = this.lstXdata.SelectedIndex;

            // élément non sélectionné ?
            if (index > 0)
            {
                // extrait et réinsert l'élément
                TypedValue v = _xdata[index + 1];
                _xdata.RemoveAt(index + 1);
                // After removal at index + 1, inserting at index places the item one row higher.
                // For example, row 2 (_xdata[3]) moves to _xdata[2], which is row 1.
                _xdata.Insert(index, v);

                // rafraîchit la liste
                lstXdata.Items.Clear();
                FillXdatas();
                lstXdata.SelectedIndex = index - 1;
                _changed = true;
            }
        }

        /// <summary>
        /// Déplace l'élément d'un rang vers le bas
        /// </summary>
        private void cmdDown_Click(object sender, EventArgs e)
        {
            // élément sélectionné dans la liste
            Int32 index = this.lstXdata.SelectedIndex;

            // élément non sélectionné ?
            if ((-1 < index) && (index < _xdata.Count - 2))
            {
                // extrait et réinsert l'élément
                TypedValue v = _xdata[index + 1];
                _xdata.RemoveAt(index + 1);
                // After the removal, index + 2 falls just past the former next item. For example,
                // row 1 (_xdata[2]) goes to _xdata[3], which is row 2.
                _xdata.Insert(index + 2, v);

                // rafraîchit la liste
                lstXdata.Items.Clear();
                FillXdatas();
                lstXdata.SelectedIndex = index + 1;
                _changed = true;
            }
        }

        /// <summary>
        /// Déplace l'élément au bas de la liste
        /// </summary>
        private void cmdBottom_Click(object sender, EventArgs e)
        {
            // élément sélectionné dans la liste
            Int32 index = this.lstXdata.SelectedIndex;

            // élément non sélectionné ?
            if (index > -1)
            {
                // extrait et réinsert l'élément
                TypedValue v = _xdata[index + 1];
                _xdata.RemoveAt(index + 1);
                // Inserting at Count appends the item as the last entry.
                _xdata.Insert(_xdata.Count, v);

                // rafraîchit la liste
                lstXdata.Items.Clear();
                FillXdatas();
                // The last list row is Count - 2, because row i maps to _xdata[i + 1] and the name
                // entry takes no row.
                lstXdata.SelectedIndex = _xdata.Count - 2;
                _changed = true;
            }
        }

        /// <summary>
        /// Supprim un élément
        /// </summary>
        private void cmdDel_Click(object sender, EventArgs e)
        {
            // élément sélectionné dans la liste
            Int32 index = this.lstXdata.SelectedIndex;

            // élément non sélectionné ?
            if (index > -1)
            {
                // The name entry at _xdata[0] is never removed here, because the index is offset
                // by one.
                _xdata.RemoveAt(index + 1);

                // rafraîchit la liste
                lstXdata.Items.Clear();
                FillXdatas();
                _changed = true;

                // The previous row is selected. Deleting row 0 leaves no row selected, so the row
                // buttons are turned off.
                if (index > 0)
                    lstXdata.SelectedIndex = index - 1;
                else
                {
                    this.cmdEdit.Enabled = false;
                    this.cmdDel.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Ajoute un nouveau type à la suite de la liste XDONNEES.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // interaction avec l'utilisateur, masque la boîte de dialogue XDONNEES
            using (_ed.StartUserInteraction(this))
            {
                // affiche la liste des codes
                XdataTypeDlg dlg = new XdataTypeDlg();
                // A type is preselected so the dialog never returns OK with no code chosen.
                dlg.lstType.SelectedIndex = 0;
                DialogResult res = Application.ShowModalDialog(dlg);

                if (!res.Equals(DialogResult.OK)) return;

                // code
                string code = dlg.lstType.Text;
                // The first four characters of the chosen type text are the extended data code,
                // for example "1000 ..." gives 1000.
                if (Int32.TryParse(code.Substring(0, 4), out _curCode))
                {
                    // crochet de liste ?
                    if (_curCode == (Int32)DxfCode.ExtendedDataControlString)
                        _curVal = (code.Contains("{")) ? "{" : "}";
                    else
                    {
                        // invite à entrer une valeur
                        GetValueDlg valueDlg = new GetValueDlg();
                        if (_curCode == (Int32)DxfCode.ExtendedDataScale ||
                            _curCode == (Int32)DxfCode.ExtendedDataInteger16 ||
                            _curCode == (Int32)DxfCode.ExtendedDataInteger32)
                        {
                            // For scale and integer codes, picking a value in the drawing is
                            // turned off, so only typed input is used.
                            valueDlg.cmdSel.Enabled = false;
                        }
                        valueDlg.lblVal.Text = code;

                        res = Application.ShowModalDialog(valueDlg);
                        if (res.Equals(DialogResult.OK))
                            _curVal = valueDlg.Curval;
                        else
                            _curVal = null;
                    }

                    // si la valeur a été saisie avec succès
                    if (_curVal != null)
                    {
                        TypedValue tv = new TypedValue(_curCode, _curVal);

                        // With no selection the new item is appended. Otherwise it goes after the
                        // selected row.
                        Int32 index = lstXdata.SelectedIndex;
                        // en fin de liste
                        if (index < 0)
                            _xdata.Add(tv);
                        // entre l'élément en cours et le suivant
                        else
                            _xdata.Insert(index + 2, tv);

                        // recharge la liste complète
                        lstXdata.Items.Clear();
                        FillXdatas();
                        _changed = true;

                        // For example, with row 2 selected the item is inserted at _xdata[4],
                        // which shows as row 3.
                        lstXdata.SelectedIndex = (index < 0) ? _xdata.Count - 2 : index + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Modifie la valeur de l'expression.
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // interaction avec l'utilisateur, masque la boîte de dialogue XDONNEES
            using (_ed.StartUserInteraction(this))
            {
                // cherche le code dans la liste
                Int32.TryParse(lstXdata.Text.Substring(0, 4), out _curCode);

                GetValueDlg dlg = new GetValueDlg();
                // _curCode was taken from the first four characters of the selected row, which
                // FillXdatas writes as the code followed by a tab.
                if (_curCode == (Int32)DxfCode.ExtendedDataScale ||
                    _curCode == (Int32)DxfCode.ExtendedDataInteger16 ||
                    _curCode == (Int32)DxfCode.ExtendedDataInteger32)
                {
                    dlg.cmdSel.Enabled = false;
                }

                // type correspondant
                XdataTypeDlg typeList = new XdataTypeDlg();
                string xdataType = String.Empty;
                // The matching type text is found by its code prefix, so the value dialog shows
                // the same label as when the item was added.
                foreach (object o in typeList.lstType.Items)
                {
                    xdataType = o.ToString();
                    if (xdataType.StartsWith(_curCode.ToString()))
                        break;
                }
                dlg.lblVal.Text = xdataType;


                // valeur dans la liste
                dlg.txtVal.Text = ValueToString(_xdata[lstXdata.SelectedIndex + 1].Value);

                // appel la boîte de dialogue de modification
                DialogResult res = Application.ShowModalDialog(dlg);
                if (res.Equals(DialogResult.OK) && dlg.Curval != null)
                {
                    _curVal = dlg.Curval;
                    TypedValue tv = new TypedValue(_curCode, _curVal);

                    Int32 index = lstXdata.SelectedIndex;
                    _xdata.RemoveAt(index + 1);
                    // The new value replaces the old one at the same position, so the order of the
                    // items does not change.
                    _xdata.Insert(index + 1, tv);

                    // recharge la liste
                    lstXdata.Items.Clear();
                    FillXdatas();
                    _changed = true;
                    lstXdata.SelectedIndex = index;
                }
                else
                    return;
            }
        }

        /// <summary>
        /// Termine et met à jour les XDONNEES, si les }} sont appariés
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // contrôle l'apariement des }
            if (!BalancedBrackets())
            {
                // affiche un message d'avertissement
                string msg = _en ? "Unbalanced brackets" : "Accolades non appariées";
                // The dialog stays open, because DialogResult is not set on this path.
                Application.ShowAlertDialog(msg);
                return;
            }

            // termine
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copie l'expression dans le presse-papier
        /// </summary>
        private void ctxCopy_Click(object sender, EventArgs e)
        {
            // extrait l'expression
            int i = lstXdata.SelectedIndex;
            // The copied text matches the edit form, so points copy as x,y,z.
            Clipboard.SetText(ValueToString(_xdata[i + 1].Value));
        }

        /// <summary>
        /// Affiche les traductions pour le menu contextuel
        /// </summary>
        private void ctxMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // active les commandes sur le menu contextuel
            Boolean enab = (lstXdata.SelectedIndex > -1);
            ctxCopy.Enabled = enab;
            ctxDel.Enabled = enab;
            ctxEdit.Enabled = enab;

            // traduit les commandes
            if (_en)
            {
                // French captions come from the form resources; only English is set here.
                ctxAdd.Text = "Add";
                ctxCopy.Text = "Copy the value";
                ctxDel.Text = "Delete";
                ctxEdit.Text = "Edit";
            }
        }

        private void ctxEdit_Click(object sender, EventArgs e)
        {
            cmdEdit_Click(sender, e);
        }

        private void ctxDel_Click(object sender, EventArgs e)
        {
            cmdDel_Click(sender, e);
        }

        private void ctxAdd_Click(object sender, EventArgs e)
        {
            cmdAdd_Click(sender, e);
        }

        #endregion

        #region Champs privés

        Document _doc;
        static Database _db;
        static Editor _ed;
        List<TypedValue> _xdata;
        List<string> _appNames;
        static Int32 _curCode;
        static Object _curVal;
        string _curApp;
        ObjectId _objId;
        Boolean _changed;
        static Boolean _en;
        #endregion
    }
}
