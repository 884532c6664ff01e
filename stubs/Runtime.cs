// Stand-in of the CAD host: its runtime and geometry types, as XdataEditor calls them.
namespace Autodesk.AutoCAD.Runtime
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Marque la méthode qui exécute une commande.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        /// <summary>
        /// Nom de la commande.
        /// </summary>
        public string GlobalName { get; private set; }
    }

    /// <summary>
    /// Erreur du système de CAO.
    /// </summary>
    public class Exception : System.Exception
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public Exception(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Conversions en texte.
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Longueur en décimal à 4 décimales, comme dans un nouveau dessin.
        /// </summary>
        public static string DistanceToString(Double value)
        {
            return value.ToString("0.0000", CultureInfo.InvariantCulture);
        }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Point 3D.
    /// </summary>
    public struct Point3d
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public Point3d(Double x, Double y, Double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public readonly Double X, Y, Z;

        /// <summary>
        /// Écriture (x,y,z).
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
        }
    }
}
