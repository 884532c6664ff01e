// Tests of XdataEditor: each job of XDEDIT as the host runs it, then the rules the jobs rest on.
namespace XdataEditor.Tests
{
    #region Espaces de noms

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using CadHost;
    using Xunit;

    using Application = Autodesk.AutoCAD.ApplicationServices.Application;

    #endregion

    /// <summary>
    /// Runs the XDEDIT command from start to end on a new host drawing for each test. XdEdit feeds
    /// the selection and pick prompts through console input, and a WinForms timer answers each
    /// modal dialog in turn from a queue of steps; the result is the drawing's xdata listing. Steps
    /// are used in the order the dialogs appear, so a step that clicks a button opening a nested
    /// dialog blocks until the following queued steps have answered and closed it. The helpers find
    /// controls by name and build reusable steps. Tests compare dialog rows, the listing or the
    /// typed values from Values with the expected text.
    /// </summary>
    public class XdataEditTests
    {
        #region Outils

        /// <summary>
        /// Dessin de l'hôte: 5 a les xdata de CADASTRE et RESEAU, 6 et 7 n'en ont pas.
        /// </summary>
        readonly Database _db = Host.MakeDrawing();

        /// <summary>
        /// These are the rows the main dialog shows for CADASTRE on entity 5, joined by '|'. Each
        /// row is the code, a tab and the value; the real 152.5 is written with four decimals and
        /// the point as (x,y,z).
        /// </summary>
        const string Cadastre = "1000\tParcelle 12|1040\t152.5000|1010\t(10,20,0)";

        /// <summary>
        /// Lance XDEDIT en anglais.
        /// </summary>
        string XdEdit(string typed, params Action<Form>[] steps)
        {
            return XdEdit("en-US", typed, steps);
        }

        /// <summary>
        /// Lance XDEDIT: les lignes tapées à l'invite, puis chaque étape sur la boîte de dialogue
        /// ouverte à son tour; retourne la liste des xdata du dessin.
        /// </summary>
        string XdEdit(string culture, string typed, params Action<Form>[] steps)
        {
            // The culture is set on this thread, which also runs the dialogs, so the language of
            // the dialog texts follows it, as CultureGivesTheLanguage checks.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            // Each run opens a new document on the same _db, so what one run saves is seen by the
            // next.
            Application.DocumentManager.MdiActiveDocument = new Document(_db);
            // Each typed line answers one console read, in order: the entity handle first, then
            // each pick prompt. Once the text runs out, ReadLine returns null.
            Console.SetIn(new StringReader(typed));
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            // Holds the first failure. Once it is set, each later dialog is cancelled instead of
            // being given a step.
            Exception error = null;

            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // A step runs posted, not in the tick: the timer does not tick again while its
                // handler runs, and a step may open the next dialog.
                Boolean posted = false;
                timer.Tick += delegate
                {
                    // The last visible open form is taken as the innermost dialog, the one waiting
                    // for an answer.
                    Form top = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    // No form means the command is still at a prompt. A step that is posted but
                    // has not yet run must not be posted twice, or one dialog would get two steps.
                    if (top == null || posted)
                        return;
                    // An empty queue or an earlier error leaves step null, which makes the posted
                    // call fail and cancel the dialog.
                    Action<Form> step = (error != null || queue.Count == 0) ? null : queue.Dequeue();
                    posted = true;
                    top.BeginInvoke((Action)delegate
                    {
                        // This is cleared before the step runs. While a step blocks inside a
                        // nested modal dialog, ticks in that dialog's message loop can then post
                        // the next step.
                        posted = false;
                        try
                        {
                            // A dialog that arrives after the queue is used up fails the run with
                            // its name. After an error, the same error is thrown again here, so
                            // each remaining dialog is cancelled in turn.
                            if (step == null)
                                throw error ?? new Exception("Unexpected dialog " + top.Name);
                            step(top);
                        }
                        catch (Exception ex)
                        {
                            // every dialog still open is closed, then the first error is thrown
                            error = error ?? ex;
                            // Cancel closes only this dialog. Any outer dialog is found by a later
                            // tick and is closed the same way.
                            top.DialogResult = DialogResult.Cancel;
                        }
                    });
                };
                // A WinForms timer ticks only while a message loop runs, which here is the modal
                // loop of each dialog that XdataEdit shows.
                timer.Start();
                new XdataEditForm().XdataEdit();
            }

            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            // Every step must have been used. A step left over means a dialog the test expected
            // never opened.
            Assert.Empty(queue);
            return Host.Listing(_db);
        }

        static T Get<T>(Form f, string name) where T : Control
        {
            // The search includes nested containers. A missing name throws on [0], and inside a
            // step that becomes the run's error.
            return (T)f.Controls.Find(name, true)[0];
        }

        static void Click(Form f, string name)
        {
            Get<Button>(f, name).PerformClick();
        }

        static void Select(Form f, Int32 row)
        {
            Get<ListBox>(f, "lstXdata").SelectedIndex = row;
        }

        static string Rows(Form f)
        {
            return String.Join("|", Get<ListBox>(f, "lstXdata").Items.Cast<string>());
        }

        static readonly Action<Form> Ok = f => Click(f, "cmdOK");
        /// <summary>
        /// Setting DialogResult on a modal form closes it without running its OK handling.
        /// </summary>
        static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;
        /// <summary>
        /// The pick button takes the next console line as its answer, and then the value dialog is
        /// accepted.
        /// </summary>
        static readonly Action<Form> Pick = v => { Click(v, "cmdSel"); Ok(v); };

        /// <summary>
        /// Entre le nom ou la valeur et clique OK.
        /// </summary>
        static Action<Form> Answer(string text)
        {
            // The application name dialog takes the name in its combo box. Any other dialog is
            // treated as the value dialog, with txtVal.
            return dlg => { Get<Control>(dlg, dlg is RegAppNameDlg ? "cboRegApp" : "txtVal").Text = text; Ok(dlg); };
        }

        /// <summary>
        /// Lit le message affiché et ferme la boîte.
        /// </summary>
        static Action<Form> Alert(string message)
        {
            // The message box text is read by reflection from a private field of the box's nested
            // form type. The field is looked up when the step is built, not when it runs.
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // Yes closes the box. For Save modifications ? it also means saving, as
            // SwitchingApplicationOffersToSave shows.
            return box => { Assert.Equal(message, text.GetValue(box)); box.DialogResult = DialogResult.Yes; };
        }

        /// <summary>
        /// Choisit le type dont le texte commence ainsi.
        /// </summary>
        static Action<Form> Type(string type)
        {
            // FindString matches a prefix, so "1002 Accolade o" tells the opening bracket from the
            // closing one.
            return dlg => { ListBox lst = Get<ListBox>(dlg, "lstType"); lst.SelectedIndex = lst.FindString(type); Ok(dlg); };
        }

        /// <summary>
        /// Ajout d'un élément: son type, puis chaque valeur refusée et la bonne.
        /// </summary>
        static IEnumerable<Action<Form>> Add(string type, params string[] texts)
        {
            yield return f => Click(f, "cmdAdd");
            yield return Type(type);
            // Add("1040", "un", "-1.5") yields five steps: click Add, choose 1040, answer un,
            // close the Invalid value box, answer -1.5. With no text, only the first two steps are
            // yielded.
            for (Int32 i = 0; i < texts.Length; i++)
            {
                yield return Answer(texts[i]);
                if (i < texts.Length - 1)
                    yield return Alert("Invalid value");
            }
        }

        /// <summary>
        /// Chaque code, type et valeur des xdata de l'entité.
        /// </summary>
        string Values(Int32 handle)
        {
            // This relies on handles counting from one, so entity 5 is at index 4 of the objects.
            Entity ent = (Entity)_db.Objects[handle - 1];
            return String.Join("|", ent.XData.Select(tv => String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", tv.TypeCode, tv.Value.GetType().Name, tv.Value)));
        }

        #endregion

        #region Une par tâche

        [Fact]
        public void OpenListsTheFirstApplicationAndNoEntityEnds()
        {
            string before = Host.Listing(_db);
            // Only CADASTRE's rows are shown, and RESEAU waits in the combo box.
            XdEdit("5\n", f =>
            {
                ComboBox cbo = Get<ComboBox>(f, "cboRegApp");
                Assert.Equal("CADASTRE|RESEAU", String.Join("|", cbo.Items.Cast<string>()));
                Assert.Equal("CADASTRE", cbo.Text);
                Assert.Equal(Cadastre, Rows(f));
                Cancel(f);
            });
            // An empty line at the selection prompt ends the command before any dialog opens, so
            // after both runs the listing must equal the one taken at the start.
            Assert.Equal(before, XdEdit("\n"));
        }

        [Fact]
        public void NoXdataAsksForAnApplicationName()
        {
            // Entity 6 has no xdata, so the name dialog opens first. An empty name is refused and
            // asked for again, and the accepted name is upper-cased.
            XdEdit("6\n",
                dlg => { Assert.Equal("ACAD|CADASTRE|RESEAU", String.Join("|", Get<ComboBox>(dlg, "cboRegApp").Items.Cast<string>())); Answer("")(dlg); },
                Alert("Needs a valid application name"),
                Answer("Pieces"),
                f => { Assert.Equal("PIECES", Get<ComboBox>(f, "cboRegApp").Text); Assert.Equal("", Rows(f)); Cancel(f); });
        }

        [Fact]
        public void SwitchingApplicationOffersToSave()
        {
            string listing = XdEdit("5\n",
                f =>
                {
                    Select(f, 0);
                    Click(f, "cmdDel");
                    Select(f, 0);
                    // The deleted row makes this switch raise the save prompt inside the step. The
                    // queued Alert answers Yes, so the deletion is written before Cancel: Parcelle
                    // is gone and 152.5 stays.
                    Get<ComboBox>(f, "cboRegApp").SelectedIndex = 1;
                    Assert.Equal("1002\t{|1070\t3|1002\t}", Rows(f));
                    // The row selected before the switch is no longer selected, which turns Edit
                    // off.
                    Assert.False(Get<Button>(f, "cmdEdit").Enabled);
                    Cancel(f);
                },
                Alert("Save modifications ?"));
            Assert.DoesNotContain("Parcelle", listing);
            Assert.Contains("152.5", listing);
        }

        [Fact]
        public void ApplicationButtonOpensAnExistingOrNewApplication()
        {
            // "reseau" matches RESEAU whatever the case and shows its rows. "Autre" is new: it
            // becomes AUTRE with no rows and is added as the third combo item.
            XdEdit("5\n",
                f => Click(f, "cmdRegApp"),
                Answer("reseau"),
                f => { Assert.Equal("1002\t{|1070\t3|1002\t}", Rows(f)); Click(f, "cmdRegApp"); },
                Answer("Autre"),
                f =>
                {
                    ComboBox cbo = Get<ComboBox>(f, "cboRegApp");
                    Assert.Equal("AUTRE", cbo.Text);
                    Assert.Equal("", Rows(f));
                    // Switching away from an unchanged application and back brings no save prompt,
                    // since no Alert is queued.
                    cbo.SelectedIndex = 0;
                    cbo.SelectedIndex = 2;
                    Click(f, "cmdAdd");
                    Assert.Equal("1000\ttexte", Rows(f));
                    Cancel(f);
                },
                Type("1000"),
                Answer("texte"));
        }

        [Fact]
        public void AddPutsTheItemAfterTheSelectedRow()
        {
            // The second typed line answers the pick in the value dialog. "1,2,3" becomes the
            // point (1,2,3), inserted after row 0 and ahead of the real.
            string listing = XdEdit("5\n1,2,3\n",
                f => { Select(f, 0); Click(f, "cmdAdd"); Ok(f); },
                Type("1010"),
                v => { Click(v, "cmdSel"); Assert.Equal("1,2,3", Get<TextBox>(v, "txtVal").Text); Ok(v); });
            Assert.Contains("Parcelle 12\n  1010\t(1,2,3)\n  1040\t152.5\n", listing);
        }

        [Fact]
        public void EditReplacesTheValueInPlace()
        {
            string listing = XdEdit("5\n",
                f => { Select(f, 1); Click(f, "cmdEdit"); Ok(f); },
                v =>
                {
                    // The text box holds the stored value as it is, 152.5, not the four-decimal
                    // row text.
                    Assert.Equal("1040 Réel", Get<Label>(v, "lblVal").Text);
                    Assert.Equal("152.5", Get<TextBox>(v, "txtVal").Text);
                    Answer("7.25")(v);
                });
            Assert.Contains("Parcelle 12\n  1040\t7.25\n  1010", listing);
        }

        [Fact]
        public void DeletingEveryItemRemovesOnlyThatApplication()
        {
            string listing = XdEdit("5\n", f =>
            {
                Get<ComboBox>(f, "cboRegApp").SelectedIndex = 1;
                for (Int32 i = 0; i < 3; i++)
                {
                    Select(f, 0);
                    Click(f, "cmdDel");
                    // Each delete clears the selection, so Edit is off. After the third delete the
                    // list is empty and Delete is off too.
                    Assert.False(Get<Button>(f, "cmdEdit").Enabled);
                }
                Assert.False(Get<Button>(f, "cmdDel").Enabled);
                Ok(f);
            });
            Assert.DoesNotContain("RESEAU", listing);
            // After OK no empty RESEAU group is left, and CADASTRE keeps its values and their
            // types.
            Assert.Equal("1001 String CADASTRE|1000 String Parcelle 12|1040 Double 152.5|1010 Point3d (10,20,0)", Values(5));
        }

        [Fact]
        public void MovesReorderTheSelectedItemAndCancelSavesNothing()
        {
            string before = Host.Listing(_db);
            Func<Form, string> codes = f => String.Join("|", Get<ListBox>(f, "lstXdata").Items.Cast<string>().Select(r => r.Substring(0, 4)));
            string listing = XdEdit("5\n", f =>
            {
                // Starting from 1000|1040|1010 with 1010 selected: Top gives 1010|1000|1040, Down
                // 1000|1010|1040, Bottom 1000|1040|1010, Up 1000|1010|1040. The selection follows
                // the moved item.
                Select(f, 2);
                Click(f, "cmdTop");
                Assert.Equal("1010|1000|1040", codes(f));
                Click(f, "cmdDown");
                Assert.Equal("1000|1010|1040", codes(f));
                Click(f, "cmdBottom");
                Assert.Equal("1000|1040|1010", codes(f));
                Click(f, "cmdUp");
                Assert.Equal("1000|1010|1040", codes(f));
                Assert.Equal(1, Get<ListBox>(f, "lstXdata").SelectedIndex);
                Cancel(f);
            });
            // Cancel after the moves opens no save prompt, since an extra dialog would fail the
            // run, and nothing is written.
            Assert.Equal(before, listing);
        }

        [Fact]
        public void CopyPutsTheValueOnTheClipboard()
        {
            XdEdit("5\n", f =>
            {
                Select(f, 2);
                Get<ListBox>(f, "lstXdata").ContextMenuStrip.Items["ctxCopy"].PerformClick();
                // The point is copied as x,y,z without brackets.
                Assert.Equal("10,20,0", Clipboard.GetText());
                Cancel(f);
            });
        }

        [Fact]
        public void OkRegistersANewApplicationAndKeepsTheOthers()
        {
            // Console output is captured to check that the command writes no error text.
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            string listing = XdEdit("5\n",
                f =>
                {
                    // Each click opens the name dialog, answered by Vide and then by Neuf, so the
                    // Add that follows goes to NEUF.
                    Click(f, "cmdRegApp");
                    Click(f, "cmdRegApp");
                    Click(f, "cmdAdd");
                    Assert.Equal("1000\ttexte", Rows(f));
                    Ok(f);
                },
                Answer("Vide"),
                Answer("Neuf"),
                Type("1000"),
                Answer("texte"));
            Assert.Contains("1001\tNEUF\n  1000\ttexte\n", listing);
            Assert.Contains("1001\tRESEAU\n  1002\t{\n  1070\t3\n  1002\t}\n", listing);
            Assert.Contains("1001\tCADASTRE\n  1000\tParcelle 12\n", listing);
            // OK has also added the new name to the registered application table.
            RegAppTable rat = (RegAppTable)_db.TransactionManager.StartTransaction().GetObject(_db.RegAppTableId, OpenMode.ForRead);
            Assert.True(rat.Has("NEUF"));
            Assert.DoesNotContain("error", console.ToString());
        }

        [Theory]
        [InlineData("en-GB", "Copy the value", "Needs a valid application name")]
        [InlineData("fr-FR", "Copier la valeur", "Nécessite un nom d'application valide")]
        public void CultureGivesTheLanguage(string culture, string caption, string message)
        {
            // The run's culture picks both the menu caption and the refusal text. The queued
            // Cancel closes the name dialog when it asks again.
            XdEdit(culture, "5\n",
                f =>
                {
                    ContextMenuStrip menu = Get<ListBox>(f, "lstXdata").ContextMenuStrip;
                    menu.Show(f, 0, 0);
                    Assert.Equal(caption, menu.Items["ctxCopy"].Text);
                    menu.Close();
                    Click(f, "cmdRegApp");
                    Cancel(f);
                },
                Answer(""),
                Alert(message),
                Cancel);
        }

        #endregion

        #region Règles

        [Fact]
        public void InvalidNameIsAskedAgainAndCancelEndsTheCommand()
        {
            // The name with a space is refused. Cancelling the repeated name dialog ends the
            // command, so entity 6 gets no xdata and its line is directly followed by entity 7.
            string listing = XdEdit("6\n", Answer("A B"), Alert("Needs a valid application name"), Cancel);
            Assert.Contains("Entity 6 (layer TEXTES)\nEntity 7", listing);
        }

        [Fact]
        public void OkRefusesUnbalancedBrackets()
        {
            string before = Host.Listing(_db);
            XdEdit("5\n",
                f =>
                {
                    Get<ComboBox>(f, "cboRegApp").SelectedIndex = 1;
                    Select(f, 2);
                    // With } moved to the top the rows are }|{|3. The counts match but the close
                    // comes first, so OK is refused and the dialog stays open.
                    Click(f, "cmdTop");
                    Ok(f);
                    Click(f, "cmdDown");
                    Select(f, 0);
                    // Adding { after row 0 gives {|{|}|3, two opens for one close, which is
                    // refused again. Cancel then leaves the drawing as before.
                    Click(f, "cmdAdd");
                    Assert.Equal("1002\t{|1002\t{|1002\t}|1070\t3", Rows(f));
                    Ok(f);
                    Cancel(f);
                },
                Alert("Unbalanced brackets"),
                Type("1002 Accolade o"),
                Alert("Unbalanced brackets"));
            Assert.Equal(before, Host.Listing(_db));
        }

        [Fact]
        public void ValueDialogConvertsEachKindAndRefusesBadText()
        {
            // The refused texts come before the accepted one: G1 is not a handle, 1,2 and 1,2,x
            // are not three numbers, un is not a real, 40000 is above the Int16 maximum 32767, and
            // 4.5 is not whole.
            List<Action<Form>> steps = new List<Action<Form>> { Answer("Types") };
            steps.AddRange(Add("1000", "texte"));
            steps.AddRange(Add("1003", "0"));
            steps.AddRange(Add("1005", "G1", "1a"));
            steps.AddRange(Add("1011", "1,2", "1,2,x", "1.5,2,3"));
            steps.AddRange(Add("1040", "un", "-1.5"));
            steps.AddRange(Add("1042"));
            // For 1042 the pick button is off, so the value is typed.
            steps.Add(v => { Assert.False(Get<Button>(v, "cmdSel").Enabled); Answer("0.5")(v); });
            steps.AddRange(Add("1070", "40000", "12"));
            steps.AddRange(Add("1071", "4.5", "70000"));
            steps.AddRange(Add("1002 Accolade o"));
            // The bracket was added with no value dialog. Edit opens one, where x is refused and {
            // is accepted.
            steps.Add(f => Click(f, "cmdEdit"));
            steps.Add(Answer("x"));
            steps.Add(Alert("Invalid value"));
            steps.Add(Answer("{"));
            steps.AddRange(Add("1002 Accolade f"));
            steps.Add(Ok);
            XdEdit("7\n", steps.ToArray());
            // Each value is stored as its code's type: strings, a Point3d, Doubles, Int16 for 1070
            // and Int32 for 1071.
            Assert.Equal("1001 String TYPES|1000 String texte|1003 String 0|1005 String 1a|1011 Point3d (1.5,2,3)"
                + "|1040 Double -1.5|1042 Double 0.5|1070 Int16 12|1071 Int32 70000|1002 String {|1002 String }", Values(7));
        }

        [Fact]
        public void PickingFillsTheValueAndACancelledPromptChangesNothing()
        {
            List<Action<Form>> steps = new List<Action<Form>> { Answer("Choix") };
            steps.AddRange(Add("1003"));
            steps.Add(Pick);
            steps.AddRange(Add("1005"));
            steps.Add(Pick);
            steps.AddRange(Add("1041"));
            steps.Add(Pick);
            steps.AddRange(Add("1000"));
            steps.Add(Pick);
            steps.AddRange(Add("1040"));
            steps.Add(v => { Click(v, "cmdSel"); Assert.Equal("", Get<TextBox>(v, "txtVal").Text); Answer("1")(v); });
            steps.Add(Ok);
            // After 7 selects the entity, each pick reads the next line. 5 gives MURS, the layer
            // of entity 5, for 1003; 6 gives the handle for 1005; 2.5 the real for 1041; mot the
            // text for 1000. The last, empty line cancels the 1040 pick and leaves the box empty.
            XdEdit("7\n5\n6\n2.5\nmot\n\n", steps.ToArray());
            Assert.Equal("1001 String CHOIX|1003 String MURS|1005 String 6|1041 Double 2.5|1000 String mot|1040 Double 1", Values(7));
        }

        #endregion
    }
}
