// Stand-in of the CAD host: the application and its documents, as XdataEditor calls them.
namespace Autodesk.AutoCAD.ApplicationServices
{
    using System;
    using System.Windows.Forms;

    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;

    /// <summary>
    /// Application hôte.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Gestionnaire des documents.
        /// </summary>
        public static readonly DocumentCollection DocumentManager = new DocumentCollection();

        /// <summary>
        /// Affiche une boîte de dialogue modale.
        /// </summary>
        public static DialogResult ShowModalDialog(Form form)
        {
            return form.ShowDialog();
        }

        /// <summary>
        /// Affiche un message.
        /// </summary>
        public static void ShowAlertDialog(string message)
        {
            MessageBox.Show(message, "CadHost");
        }
    }

    /// <summary>
    /// Documents ouverts.
    /// </summary>
    public class DocumentCollection
    {
        /// <summary>
        /// Document actif.
        /// </summary>
        public Document MdiActiveDocument { get; set; }
    }

    /// <summary>
    /// Document: un dessin et son éditeur.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public Document(Database db)
        {
            Database = db;
            Editor = new Editor(db);
        }

        /// <summary>
        /// Dessin.
        /// </summary>
        public Database Database { get; private set; }

        /// <summary>
        /// Éditeur.
        /// </summary>
        public Editor Editor { get; private set; }

        /// <summary>
        /// Verrouille le document.
        /// </summary>
        public DocumentLock LockDocument()
        {
            return new DocumentLock();
        }
    }

    /// <summary>
    /// Verrou d'un document, levé par Dispose.
    /// </summary>
    public class DocumentLock : IDisposable
    {
        /// <summary>
        /// Lève le verrou.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
