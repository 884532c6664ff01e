// Stand-in of the CAD host: the drawing database, as XdataEditor calls it. Objects live in memory
// and a transaction works on them directly.
namespace Autodesk.AutoCAD.DatabaseServices
{
    #region Espaces de noms

    using System;
    using System.Collections;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Codes DXF des données étendues.
    /// </summary>
    public enum DxfCode
    {
        ExtendedDataAsciiString = 1000,
        ExtendedDataRegAppName = 1001,
        ExtendedDataControlString = 1002,
        ExtendedDataLayerName = 1003,
        ExtendedDataHandle = 1005,
        ExtendedDataXCoordinate = 1010,
        ExtendedDataWorldXCoordinate = 1011,
        ExtendedDataWorldXDisp = 1012,
        ExtendedDataWorldXDir = 1013,
        ExtendedDataReal = 1040,
        ExtendedDataDist = 1041,
        ExtendedDataScale = 1042,
        ExtendedDataInteger16 = 1070,
        ExtendedDataInteger32 = 1071
    }

    /// <summary>
    /// Mode d'ouverture d'un objet.
    /// </summary>
    public enum OpenMode
    {
        ForRead,
        ForWrite
    }

    /// <summary>
    /// Couple code-valeur.
    /// </summary>
    public struct TypedValue
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public TypedValue(Int32 typeCode, object value)
        {
            _typeCode = (Int16)typeCode;
            _value = value;
        }

        /// <summary>
        /// Code DXF.
        /// </summary>
        public Int16 TypeCode
        {
            get { return _typeCode; }
        }

        /// <summary>
        /// Valeur.
        /// </summary>
        public object Value
        {
            get { return _value; }
        }

        Int16 _typeCode;
        object _value;
    }

    /// <summary>
    /// Liste de couples code-valeur.
    /// </summary>
    public class ResultBuffer : List<TypedValue>
    {
    }

    /// <summary>
    /// Maintien d'un objet, écrit en hexadécimal.
    /// </summary>
    public struct Handle
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public Handle(Int64 value)
        {
            _value = value;
        }

        /// <summary>
        /// Écriture hexadécimale.
        /// </summary>
        public override string ToString()
        {
            return _value.ToString("X");
        }

        Int64 _value;
    }

    /// <summary>
    /// Identifiant d'un objet du dessin.
    /// </summary>
    public struct ObjectId
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        internal ObjectId(DBObject obj)
        {
            Object = obj;
        }

        /// <summary>
        /// Maintien de l'objet.
        /// </summary>
        public Handle Handle
        {
            get { return Object.Handle; }
        }

        internal readonly DBObject Object;
    }

    /// <summary>
    /// Objet du dessin.
    /// </summary>
    public class DBObject
    {
        /// <summary>
        /// Ouvre l'objet en écriture: les objets sont toujours modifiables ici.
        /// </summary>
        public void UpgradeOpen()
        {
        }

        internal Database Database;
        internal Handle Handle;
    }

    /// <summary>
    /// Entité graphique et ses données étendues, un groupe par application.
    /// </summary>
    public class Entity : DBObject
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public Entity(string layer)
        {
            Layer = layer;
        }

        /// <summary>
        /// Calque de l'entité.
        /// </summary>
        public string Layer { get; set; }

        /// <summary>
        /// Les groupes de toutes les applications, ou null. L'écriture remplace les groupes des
        /// applications nommées et garde les autres; un groupe réduit à son nom est supprimé.
        /// </summary>
        public ResultBuffer XData
        {
            get
            {
                if (_groups.Count == 0)
                    return null;
                ResultBuffer rb = new ResultBuffer();
                foreach (ResultBuffer group in _groups)
                    rb.AddRange(group);
                return rb;
            }
            set
            {
                foreach (TypedValue tv in value)
                {
                    if (tv.TypeCode != (Int16)DxfCode.ExtendedDataRegAppName)
                        continue;
                    string appName = (string)tv.Value;
                    if (!Database.RegApps.Has(appName))
                        throw new Autodesk.AutoCAD.Runtime.Exception("eRegappIdNotFound: " + appName);
                    _groups.Remove(GetGroup(appName));
                }

                ResultBuffer group = null;
                foreach (TypedValue tv in value)
                {
                    if (tv.TypeCode == (Int16)DxfCode.ExtendedDataRegAppName)
                        _groups.Add(group = new ResultBuffer());
                    group.Add(tv);
                }
                _groups.RemoveAll(g => g.Count < 2);
            }
        }

        /// <summary>
        /// Le groupe de l'application, ou null.
        /// </summary>
        public ResultBuffer GetXDataForApplication(string appName)
        {
            ResultBuffer group = GetGroup(appName);
            if (group == null)
                return null;
            ResultBuffer rb = new ResultBuffer();
            rb.AddRange(group);
            return rb;
        }

        /// <summary>
        /// Groupe de l'application, ou null.
        /// </summary>
        ResultBuffer GetGroup(string appName)
        {
            return _groups.Find(g => (string)g[0].Value == appName);
        }

        List<ResultBuffer> _groups = new List<ResultBuffer>();
    }

    /// <summary>
    /// Application enregistrée.
    /// </summary>
    public class RegAppTableRecord : DBObject
    {
        /// <summary>
        /// Nom de l'application.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Table des applications enregistrées.
    /// </summary>
    public class RegAppTable : DBObject, IEnumerable<ObjectId>
    {
        /// <summary>
        /// Vrai si l'application est enregistrée.
        /// </summary>
        public Boolean Has(string name)
        {
            return _records.Exists(r => String.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Enregistre une application.
        /// </summary>
        public ObjectId Add(RegAppTableRecord record)
        {
            _records.Add(record);
            return Database.Add(record);
        }

        /// <summary>
        /// Parcourt les identifiants des applications.
        /// </summary>
        public IEnumerator<ObjectId> GetEnumerator()
        {
            return _records.ConvertAll(r => new ObjectId(r)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        List<RegAppTableRecord> _records = new List<RegAppTableRecord>();
    }

    /// <summary>
    /// Dessin: ses objets, repérés par leur maintien, et sa table des applications.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Constructeur: un nouveau dessin enregistre ACAD.
        /// </summary>
        public Database()
        {
            RegApps = new RegAppTable();
            RegAppTableId = Add(RegApps);
            RegApps.Add(new RegAppTableRecord { Name = "ACAD" });
            TransactionManager = new TransactionManager();
        }

        /// <summary>
        /// Gestionnaire des transactions.
        /// </summary>
        public TransactionManager TransactionManager { get; private set; }

        /// <summary>
        /// Identifiant de la table des applications.
        /// </summary>
        public ObjectId RegAppTableId { get; private set; }

        /// <summary>
        /// Ajoute un objet au dessin et lui donne le maintien suivant.
        /// </summary>
        public ObjectId Add(DBObject obj)
        {
            obj.Database = this;
            obj.Handle = new Handle(Objects.Count + 1);
            Objects.Add(obj);
            return new ObjectId(obj);
        }

        internal readonly RegAppTable RegApps;
        /// <summary>
        /// Objets du dessin, dans l'ordre des maintiens.
        /// </summary>
        public readonly List<DBObject> Objects = new List<DBObject>();
    }

    /// <summary>
    /// Gestionnaire des transactions.
    /// </summary>
    public class TransactionManager
    {
        /// <summary>
        /// Démarre une transaction.
        /// </summary>
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    /// <summary>
    /// Transaction: les objets sont modifiés directement.
    /// </summary>
    public class Transaction : IDisposable
    {
        /// <summary>
        /// L'objet du dessin.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return id.Object;
        }

        /// <summary>
        /// Ajoute un nouvel objet à la transaction.
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject obj, Boolean add)
        {
        }

        /// <summary>
        /// Valide la transaction.
        /// </summary>
        public void Commit()
        {
        }

        /// <summary>
        /// Termine la transaction.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
