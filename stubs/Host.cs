// Stand-in of the CAD host: the host program. It makes a drawing, loads the plug-in given on the
// command line, runs each command typed at the "Command:" prompt, and at the end of the input
// lists every entity's xdata.
namespace CadHost
{
    #region Espaces de noms

    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Text;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;

    #endregion

    public static class Host
    {
        /// <summary>
        /// Point d'entrée: CadHost.exe chemin\XdataEditor.dll
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Database db = MakeDrawing();
            Application.DocumentManager.MdiActiveDocument = new Document(db);
            Assembly plugin = Assembly.LoadFrom(args[0]);
            Console.Write(Listing(db));

            string name;
            while ((name = Prompt("\nCommand: ")) != null)
            {
                if (name.Trim().Length > 0 && !RunCommand(plugin, name.Trim()))
                    Console.WriteLine("Unknown command: " + name);
            }
            Console.WriteLine();
            Console.Write(Listing(db));
        }

        /// <summary>
        /// Nouveau dessin: une entité avec les xdata de deux applications, deux sans.
        /// </summary>
        public static Database MakeDrawing()
        {
            Database db = new Database();
            RegAppTable rat = (RegAppTable)db.TransactionManager.StartTransaction().GetObject(db.RegAppTableId, OpenMode.ForRead);
            rat.Add(new RegAppTableRecord { Name = "CADASTRE" });
            rat.Add(new RegAppTableRecord { Name = "RESEAU" });

            Entity ent = new Entity("MURS");
            db.Add(ent);
            ent.XData = new ResultBuffer
            {
                new TypedValue((Int32)DxfCode.ExtendedDataRegAppName, "CADASTRE"),
                new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, "Parcelle 12"),
                new TypedValue((Int32)DxfCode.ExtendedDataReal, 152.5),
                new TypedValue((Int32)DxfCode.ExtendedDataXCoordinate, new Point3d(10, 20, 0)),
                new TypedValue((Int32)DxfCode.ExtendedDataRegAppName, "RESEAU"),
                new TypedValue((Int32)DxfCode.ExtendedDataControlString, "{"),
                new TypedValue((Int32)DxfCode.ExtendedDataInteger16, (Int16)3),
                new TypedValue((Int32)DxfCode.ExtendedDataControlString, "}")
            };
            db.Add(new Entity("TEXTES"));
            db.Add(new Entity("COTES"));
            return db;
        }

        /// <summary>
        /// Chaque entité, son maintien, son calque et ses xdata, une ligne par code et valeur.
        /// </summary>
        public static string Listing(Database db)
        {
            StringBuilder text = new StringBuilder();
            foreach (DBObject obj in db.Objects)
            {
                Entity ent = obj as Entity;
                if (ent == null)
                    continue;
                text.AppendFormat("Entity {0} (layer {1})\n", new ObjectId(ent).Handle, ent.Layer);
                foreach (TypedValue tv in ent.XData ?? new ResultBuffer())
                    text.AppendFormat(CultureInfo.InvariantCulture, "  {0}\t{1}\n", tv.TypeCode, tv.Value);
            }
            return text.ToString();
        }

        /// <summary>
        /// Exécute la méthode marquée [CommandMethod(name)] sur une nouvelle instance de sa classe.
        /// </summary>
        static Boolean RunCommand(Assembly plugin, string name)
        {
            foreach (Type type in plugin.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods())
                {
                    CommandMethodAttribute cmd = method.GetCustomAttribute<CommandMethodAttribute>();
                    if (cmd != null && String.Equals(cmd.GlobalName, name, StringComparison.OrdinalIgnoreCase))
                    {
                        method.Invoke(Activator.CreateInstance(type), null);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Écrit l'invite et lit une ligne, ou null en fin d'entrée.
        /// </summary>
        static string Prompt(string message)
        {
            Console.Write(message);
            return Console.ReadLine();
        }
    }
}
