// Stand-in of the CAD host: the editor, which asks its questions on the console.
namespace Autodesk.AutoCAD.EditorInput
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;

    /// <summary>
    /// État d'une réponse.
    /// </summary>
    public enum PromptStatus
    {
        OK,
        Cancel
    }

    /// <summary>
    /// Options de sélection d'une entité.
    /// </summary>
    public class PromptEntityOptions
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public PromptEntityOptions(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Invite.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Accepte une réponse vide.
        /// </summary>
        public Boolean AllowNone { get; set; }
    }

    /// <summary>
    /// Réponse: son état et le texte entré.
    /// </summary>
    public class PromptResult
    {
        /// <summary>
        /// État.
        /// </summary>
        public PromptStatus Status { get; internal set; }

        /// <summary>
        /// Texte entré.
        /// </summary>
        public string StringResult { get; internal set; }
    }

    /// <summary>
    /// Réponse à la sélection d'une entité.
    /// </summary>
    public class PromptEntityResult : PromptResult
    {
        /// <summary>
        /// Entité choisie.
        /// </summary>
        public ObjectId ObjectId { get; internal set; }
    }

    /// <summary>
    /// Réponse à la demande d'un point.
    /// </summary>
    public class PromptPointResult : PromptResult
    {
        /// <summary>
        /// Point entré.
        /// </summary>
        public Point3d Value { get; internal set; }
    }

    /// <summary>
    /// Réponse à la demande d'une distance.
    /// </summary>
    public class PromptDoubleResult : PromptResult
    {
        /// <summary>
        /// Distance entrée.
        /// </summary>
        public Double Value { get; internal set; }
    }

    /// <summary>
    /// Éditeur: invites sur la console; une ligne vide ou la fin de l'entrée annule.
    /// </summary>
    public class Editor
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        internal Editor(Database db)
        {
            _db = db;
        }

        /// <summary>
        /// Demande une entité par son maintien hexadécimal.
        /// </summary>
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            PromptEntityResult res = new PromptEntityResult();
            while (Read(options.Message, res))
            {
                DBObject obj = _db.Objects.Find(o => o.Handle.ToString() == res.StringResult.ToUpper());
                if (obj is Entity)
                {
                    res.ObjectId = new ObjectId(obj);
                    return res;
                }
                WriteMessage("\nNo entity with this handle.");
            }
            return res;
        }

        /// <summary>
        /// Demande un point x,y,z.
        /// </summary>
        public PromptPointResult GetPoint(string message)
        {
            PromptPointResult res = new PromptPointResult();
            while (Read(message, res))
            {
                string[] xyz = res.StringResult.Split(',');
                Double x = 0, y = 0, z = 0;
                if (xyz.Length == 3 && Parse(xyz[0], out x) && Parse(xyz[1], out y) && Parse(xyz[2], out z))
                {
                    res.Value = new Point3d(x, y, z);
                    return res;
                }
                WriteMessage("\nInvalid point.");
            }
            return res;
        }

        /// <summary>
        /// Demande une distance.
        /// </summary>
        public PromptDoubleResult GetDistance(string message)
        {
            PromptDoubleResult res = new PromptDoubleResult();
            while (Read(message, res))
            {
                Double value;
                if (Parse(res.StringResult, out value))
                {
                    res.Value = value;
                    return res;
                }
                WriteMessage("\nInvalid distance.");
            }
            return res;
        }

        /// <summary>
        /// Demande un texte.
        /// </summary>
        public PromptResult GetString(string message)
        {
            PromptResult res = new PromptResult();
            Read(message, res);
            return res;
        }

        /// <summary>
        /// Écrit un message.
        /// </summary>
        public void WriteMessage(string message)
        {
            Console.Write(message);
        }

        /// <summary>
        /// Interaction avec l'utilisateur: la boîte de dialogue reste affichée, car la masquer
        /// terminerait son affichage modal.
        /// </summary>
        public IDisposable StartUserInteraction(Control control)
        {
            return new DocumentLock();
        }

        /// <summary>
        /// Écrit l'invite et lit une ligne; faux et Cancel si elle est vide ou absente.
        /// </summary>
        Boolean Read(string message, PromptResult res)
        {
            WriteMessage(message);
            res.StringResult = Console.ReadLine();
            res.Status = String.IsNullOrEmpty(res.StringResult) ? PromptStatus.Cancel : PromptStatus.OK;
            return res.Status == PromptStatus.OK;
        }

        /// <summary>
        /// Lit un nombre, avec le point décimal.
        /// </summary>
        static Boolean Parse(string text, out Double value)
        {
            return Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        Database _db;
    }
}
