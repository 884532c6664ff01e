/*
 * Asks for one extended-data value whose kind is set by the shared XdataEditForm.CurCode, either
 * typed into txtVal or picked in the drawing with cmdSel. Picking only fills txtVal with text, so
 * every value, typed or picked, is converted and checked by ToValue when OK is clicked. A valid
 * value is stored in the shared XdataEditForm.CurVal and the modal dialog closes with OK. An
 * invalid one shows an alert and the dialog stays open.
 */
namespace XdataEditor
{
    #region Espaces de noms

    using System;
    using System.Globalization;
    using System.Windows.Forms;

    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;

    using Application = Autodesk.AutoCAD.ApplicationServices.Application;

    #endregion

    /// <summary>
    /// Demande la valeur du code XdataEditForm.CurCode, entrée ou désignée dans le dessin.
    /// </summary>
    public partial class GetValueDlg : Form
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public GetValueDlg()
        {
            InitializeComponent();
        }

        #region Accès

        /// <summary>
        /// Valeur saisie, dans le type du code.
        /// </summary>
        internal object Curval
        {
            // Reads the shared static directly, so after Cancel it still holds whatever
            // XdataEditForm.CurVal held before the dialog opened.
            get { return XdataEditForm.CurVal; }
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Convertit le texte dans le type du code; null si le texte n'est pas valide.
        /// </summary>
        private object ToValue(string text)
        {
            Int16 i16;
            Int32 i32;
            Int64 handle;
            Double d;

            // Codes not listed here, such as 1001, fall through to null, so OK can never accept a
            // value for them.
            switch (XdataEditForm.CurCode)
            {
                case (Int32)DxfCode.ExtendedDataAsciiString:
                case (Int32)DxfCode.ExtendedDataLayerName:
                    return text;
                case (Int32)DxfCode.ExtendedDataControlString:
                    // Only a lone brace is accepted; "{ " with a trailing space fails.
                    return (text == "{" || text == "}") ? text : null;
                case (Int32)DxfCode.ExtendedDataHandle:
                    // The hex parse only validates the text, and the text itself is returned: "1A"
                    // yields the string "1A", while "1G" yields null.
                    return Int64.TryParse(text, NumberStyles.AllowHexSpecifier, null, out handle) ? text : null;
                case (Int32)DxfCode.ExtendedDataXCoordinate:
                case (Int32)DxfCode.ExtendedDataWorldXCoordinate:
                case (Int32)DxfCode.ExtendedDataWorldXDisp:
                case (Int32)DxfCode.ExtendedDataWorldXDir:
                    // x,y,z as XdataEditForm.ValueToString writes a point
                    string[] xyz = text.Split(',');
                    Double x, y, z;
                    // "1,2,3" becomes Point3d(1,2,3); "1,2" or "1,2,3,4" gives the wrong count of
                    // parts and yields null.
                    if (xyz.Length == 3 && Double.TryParse(xyz[0], out x) && Double.TryParse(xyz[1], out y) && Double.TryParse(xyz[2], out z))
                        return new Point3d(x, y, z);
                    return null;
                case (Int32)DxfCode.ExtendedDataReal:
                case (Int32)DxfCode.ExtendedDataDist:
                case (Int32)DxfCode.ExtendedDataScale:
                    return Double.TryParse(text, out d) ? (object)d : null;
                case (Int32)DxfCode.ExtendedDataInteger16:
                    // An out-of-range entry such as "40000" fails TryParse for Int16, so it is
                    // rejected rather than truncated.
                    return Int16.TryParse(text, out i16) ? (object)i16 : null;
                case (Int32)DxfCode.ExtendedDataInteger32:
                    return Int32.TryParse(text, out i32) ? (object)i32 : null;
            }
            return null;
        }

        #endregion

        #region Window form events

        /// <summary>
        /// Valide la valeur, ou affiche un message et reste ouverte.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            object value = ToValue(txtVal.Text);
            // cmdOK has no DialogResult in the designer, so returning here keeps the dialog open
            // for correction.
            if (value == null)
            {
                Application.ShowAlertDialog(XdataEditForm.Eng ? "Invalid value" : "Valeur non valide");
                return;
            }

            XdataEditForm.CurVal = value;
            // Setting DialogResult is what ends the modal loop, and it happens only after CurVal
            // has been stored.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Désigne la valeur dans le dessin; une invite annulée ne change rien.
        /// </summary>
        private void cmdSel_Click(object sender, EventArgs e)
        {
            Boolean en = XdataEditForm.Eng;
            Editor ed = XdataEditForm.Ed;

            // Disposing the interaction object at the end of the using block ends the drawing
            // interaction even when a prompt is cancelled.
            using (ed.StartUserInteraction(this))
            {
                switch (XdataEditForm.CurCode)
                {
                    case (Int32)DxfCode.ExtendedDataXCoordinate:
                    case (Int32)DxfCode.ExtendedDataWorldXCoordinate:
                    case (Int32)DxfCode.ExtendedDataWorldXDisp:
                    case (Int32)DxfCode.ExtendedDataWorldXDir:
                        // The point is written back as x,y,z text, the same form that ToValue
                        // splits and reparses at OK.
                        PromptPointResult ptRes = ed.GetPoint(en ? "\nPick a point: " : "\nDésignez un point: ");
                        if (ptRes.Status == PromptStatus.OK)
                            txtVal.Text = String.Format("{0},{1},{2}", ptRes.Value.X, ptRes.Value.Y, ptRes.Value.Z);
                        break;
                    case (Int32)DxfCode.ExtendedDataReal:
                    case (Int32)DxfCode.ExtendedDataDist:
                        // Scale (1042) is not listed here, so it reaches the plain string prompt
                        // in the default case.
                        PromptDoubleResult distRes = ed.GetDistance(en ? "\nSpecify a distance: " : "\nSpécifiez une distance: ");
                        if (distRes.Status == PromptStatus.OK)
                            txtVal.Text = distRes.Value.ToString();
                        break;
                    case (Int32)DxfCode.ExtendedDataLayerName:
                    case (Int32)DxfCode.ExtendedDataHandle:
                        PromptEntityResult entRes = ed.GetEntity(new PromptEntityOptions(en ? "\nSelect an entity: " : "\nSélectionnez une entité: "));
                        // A cancelled prompt leaves txtVal unchanged, as it does in every branch
                        // of this switch.
                        if (entRes.Status != PromptStatus.OK)
                            break;
                        if (XdataEditForm.CurCode == (Int32)DxfCode.ExtendedDataHandle)
                        {
                            // Handle.ToString gives hexadecimal, which matches the hex check that
                            // ToValue applies to handles.
                            txtVal.Text = entRes.ObjectId.Handle.ToString();
                            break;
                        }
                        // le calque de l'entité
                        using (Transaction tr = XdataEditForm.DB.TransactionManager.StartTransaction())
                        {
                            // The entity is only read, to copy its layer name into txtVal.
                            Entity ent = tr.GetObject(entRes.ObjectId, OpenMode.ForRead) as Entity;
                            txtVal.Text = ent.Layer;
                            tr.Commit();
                        }
                        break;
                    default:
                        // This prompt serves codes 1000, 1002, 1042, 1070 and 1071; its text is
                        // not checked until OK.
                        PromptResult strRes = ed.GetString(en ? "\nEnter the value: " : "\nEntrez la valeur: ");
                        if (strRes.Status == PromptStatus.OK)
                            txtVal.Text = strRes.StringResult;
                        break;
                }
            }
        }

        #endregion
    }
}
