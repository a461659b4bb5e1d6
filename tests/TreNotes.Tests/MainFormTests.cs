/*
 * Runs the real main window in-process and drives whole user flows: new and saved files, items,
 * notes, links, find, export and import, printing, reminders, passwords and options. Each test
 * queues the answers it expects with Answer before the click that opens those dialogs.
 * AnswerDialog, run every 100 ms by a WinForms timer on the UI thread, gives each newly seen
 * visible modal form the next queued answer. The timer still ticks while Click is blocked inside a
 * tool's handler, because a modal dialog runs its own message loop. SetUp makes a fresh temporary
 * folder, and TearDown deletes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // The program behind its trial check: Configs and MainForm made as Module1.Main makes them,
    // shown, and driven through its own tool clicks (the toolbars' ToolClick path) and handlers.
    // Each modal dialog it opens is answered from a timer that ticks in the dialog's message loop:
    // fields filled as a user fills them, then its OK button; a file dialog gets the file name
    // typed and the file type picked. A dialog nobody expected is closed and fails the test.
    [TestFixture]
    public class MainFormTests
    {
        MainForm mForm;
        Timer mTimer;
        string mDir;
        /// <summary>
        /// Answers in the order their dialogs are expected to appear. A test queues one answer for
        /// each dialog its click will open, nested ones included.
        /// </summary>
        readonly Queue<Action<Form>> mAnswers = new Queue<Action<Form>>();
        /// <summary>
        /// Forms already answered, so a dialog still open at the next tick is not answered twice.
        /// Click clears the list.
        /// </summary>
        readonly List<Form> mSeen = new List<Form>();
        /// <summary>
        /// Type and caption of each dialog closed because no answer was queued for it.
        /// </summary>
        readonly List<string> mUnexpected = new List<string>();

        [SetUp]
        public void SetUp()
        {
            // A folder named with a new GUID keeps each test's files apart from other tests and
            // other runs.
            mDir = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid());
            Directory.CreateDirectory(mDir);
            Configs conf = new Configs();
            conf.Load();
            mTimer = new Timer();
            mTimer.Interval = 100;
            mTimer.Tick += AnswerDialog;
            // Started before the form is made and shown, so a dialog raised during Show is also
            // answered or closed.
            mTimer.Start();
            mForm = new MainForm(new IntPtr(Process.GetCurrentProcess().Id), conf);
            mForm.Show();
            // Runs the messages queued while the form was shown, before a test starts clicking.
            Application.DoEvents();
        }

        [TearDown]
        public void TearDown()
        {
            // Cleared so that closing the form does not stop for a save question.
            Get<DataFile>("CurFile").Modified = false;
            mForm.Close();
            mTimer.Dispose();
            // Deleted recursively, with every file the test saved.
            Directory.Delete(mDir, true);
            // Asserted last, after cleanup, so an unexpected dialog fails the test without leaving
            // the form or folder behind.
            Assert.IsEmpty(mUnexpected, "dialogs nobody expected");
        }

        void AnswerDialog(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                // Only visible modal forms not yet answered count, so the main form and modeless
                // windows are skipped.
                if (!f.Modal || !f.Visible || mSeen.Contains(f))
                    continue;
                mSeen.Add(f);
                if (mAnswers.Count > 0)
                    mAnswers.Dequeue()(f);
                else
                {
                    mUnexpected.Add(f.GetType().Name + " " + f.Text);
                    f.Close();
                }
                // One dialog is handled per tick; a second one waits for the next tick.
                return;
            }
        }

        T Get<T>(string field)
        {
            return Field<T>(mForm, field);
        }

        static T Field<T>(object owner, string name)
        {
            // Public fields are included too, so one lookup serves any field of MainForm.
            return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // Invokes a protected On method by name with the given event args. Virtual dispatch
            // reaches the control's own override.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // A click on an enabled tool of the toolbars and menus.
        void Click(string key)
        {
            ToolBase tool = Get<UltraToolbarsManager>("BarMgr").Tools[key];
            // A disabled tool fails here instead of the click silently doing nothing.
            Assert.IsTrue(tool.SharedProps.Enabled, key + " enabled");
            // The dialogs answered so far are closed; one shown again (the item dialog is made
            // once) is a new question.
            mSeen.Clear();
            // Returns only after every modal dialog the tool opened has been answered and closed.
            typeof(ToolBase).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, null);
            // Runs what the handler posted, such as repaints and tree updates, before the test
            // checks anything.
            Application.DoEvents();
        }

        void Answer(Action<Form> answer)
        {
            mAnswers.Enqueue(answer);
        }

        static void Ok(Form dialog)
        {
            // Uses the form's AcceptButton when it has one, else its OKBtn field. The click goes
            // through OnClick, so a DialogResult set on the button is applied.
            Raise((dialog.AcceptButton as Button) ?? Field<Button>(dialog, "OKBtn"), "OnClick", EventArgs.Empty);
        }

        // The message box button of the text, pressed.
        static Action<Form> Press(string text)
        {
            return delegate(Form dialog)
            {
                // Only the dialog's direct child controls are searched. Nothing is pressed when no
                // button has the text.
                foreach (Control c in dialog.Controls)
                    if (c is Button && c.Text == text)
                        Raise(c, "OnClick", EventArgs.Empty);
            };
        }

        // The file dialog's name typed and its type (1-based, as FilterIndex) picked.
        static Action<Form> FileName(string path, int type)
        {
            return delegate(Form dialog)
            {
                // The editable combo (DropDown style) takes the file name, and a plain ComboBox
                // takes the type. The exact type check skips subclasses. For example, type 3
                // selects index 2.
                foreach (Control c in dialog.Controls)
                {
                    ComboBox box = c as ComboBox;
                    if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
                        box.Text = path;
                    else if (box != null && box.GetType() == typeof(ComboBox))
                        box.SelectedIndex = type - 1;
                }
                Ok(dialog);
            };
        }

        // The item dialog of Add Sibling / Add Child filled with a name.
        void AddItem(string tool, string name)
        {
            Answer(delegate(Form dialog)
            {
                // Here NameBox is a ComboBox, unlike the TextBox of the same name in the link
                // dialog.
                Field<ComboBox>(dialog, "NameBox").Text = name;
                Ok(dialog);
            });
            Click(tool);
            // Node finds the first node with that text anywhere in the tree, so the item names
            // within each test are unique.
            Assert.AreEqual(name, Node(name).Text);
        }

        UltraTreeNode Node(string text)
        {
            return Find(Get<UltraTree>("MainTree").Nodes, text);
        }

        /// <summary>
        /// Depth-first: a node is checked before its children, the first match in tree order wins,
        /// and null is returned when no node has the text.
        /// </summary>
        static UltraTreeNode Find(TreeNodesCollection nodes, string text)
        {
            foreach (UltraTreeNode node in nodes)
            {
                UltraTreeNode found = node.Text == text ? node : Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        UltraTreeNode Selected
        {
            // Throws when nothing is selected.
            get { return Get<UltraTree>("MainTree").SelectedNodes[0]; }
        }

        void Select(string text)
        {
            // Setting Selected runs the tree's own selection handling, which the note tests rely
            // on to swap notes. DoEvents lets that handling finish.
            Node(text).Selected = true;
            Application.DoEvents();
        }

        void SaveAs(string path)
        {
            // Type 1 is the first entry in the dialog's type list.
            Answer(FileName(path, 1));
            Click("SaveAs");
            Assert.IsTrue(File.Exists(path));
        }

        void Open(string path)
        {
            Answer(FileName(path, 1));
            Click("OpenFile");
            // Once the file is open, the window title starts with its file name.
            StringAssert.StartsWith(Path.GetFileName(path), mForm.Text);
        }

        [Test]
        public void NewFileItemsSavedAndOpenedAgain()
        {
            // NewFile shows one dialog, which is accepted as it stands.
            Answer(Ok);
            Click("NewFile");
            // Each new item becomes the selection, so Second is First's sibling and Nested is
            // Second's child, as the asserts after reopening show.
            AddItem("Child", "First");
            AddItem("Sibling", "Second");
            AddItem("Child", "Nested");
            string path = Path.Combine(mDir, "plan.tnx");
            SaveAs(path);
            Click("CloseFile");
            // Closing the file empties the tree of its items.
            Assert.IsNull(Node("First"));

            Open(path);
            // First sits at level 1, one level below the tree's top node.
            Assert.AreEqual(1, Node("First").Level);
            Assert.AreSame(Node("First").Parent, Node("Second").Parent);
            Assert.AreSame(Node("Second"), Node("Nested").Parent);
        }

        [Test]
        public void NoteIsKept()
        {
            AddItem("Child", "Shopping");
            AddItem("Sibling", "Other");
            Select("Shopping");
            RichTextBox note = Get<RichTextBox>("NoteBox");
            note.Focus();
            // Inserted through SelectedText into the focused box, the way typed text goes in.
            note.SelectedText = "Milk and bread";
            Select("Other");
            // The other item shows its own empty note, and going back shows the text again. The
            // note therefore went to Shopping's item when the selection moved.
            Assert.AreEqual("", note.Text);
            Select("Shopping");
            Assert.AreEqual("Milk and bread", note.Text);

            string path = Path.Combine(mDir, "notes.tnx");
            SaveAs(path);
            Click("CloseFile");
            Open(path);
            Select("Shopping");
            // The note also survives save, close and reopen.
            Assert.AreEqual("Milk and bread", note.Text);
        }

        [Test]
        public void NoteWithAWordOfItsFirstLineSelectedLeftForAnotherItem()
        {
            AddItem("Child", "Long");
            AddItem("Sibling", "Other");
            Select("Long");
            RichTextBox note = Get<RichTextBox>("NoteBox");
            note.Focus();
            // Thirty line breaks between the first and last line make a long note.
            note.SelectedText = "hello note text here" + new string('\n', 30) + "end";
            // The first five characters, "hello", the first word of the first line, stay selected
            // when the test moves to the other item.
            note.Select(0, 5);
            Application.DoEvents();
            Exception thrown = null;
            // An exception thrown while messages are pumped is reported through
            // Application.ThreadException. The handler keeps it so the assert below can fail on
            // it.
            System.Threading.ThreadExceptionEventHandler handler = delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { thrown = e.Exception; };
            Application.ThreadException += handler;
            try
            {
                Select("Other");
                // Refresh forces the note box to repaint with the other item's content.
                note.Refresh();
                Application.DoEvents();
            }
            finally
            {
                // Removed in finally, so the handler does not outlive this test.
                Application.ThreadException -= handler;
            }
            Assert.IsNull(thrown);
            // The switch ends with the other item's empty note shown.
            Assert.AreEqual("", note.Text);
        }

        [Test]
        public void LinksAddedAndItemLinkFollowed()
        {
            AddItem("Child", "Target");
            AddItem("Sibling", "Source");
            Answer(delegate(Form dialog)
            {
                Field<TextBox>(dialog, "NameBox").Text = "Site";
                Field<TextBox>(dialog, "AddrBox").Text = "example.org";
                Ok(dialog);
            });
            Click("UrlLink");
            Answer(delegate(Form dialog)
            {
                // The link dialog has its own tree. Selecting Target there makes it the link's
                // target.
                Find(Field<UltraTree>(dialog, "ItemTree").Nodes, "Target").Selected = true;
                Ok(dialog);
            });
            Click("ItemLink");
            UltraTree links = Get<UltraTree>("LinkView");
            // Links are listed in the order they were added: the URL first, then the item link,
            // named after its item.
            Assert.AreEqual(new[] { "Site", "Target" }, new[] { links.Nodes[0].Text, links.Nodes[1].Text });
            Assert.AreEqual("http://example.org", ((LinkItem)links.Nodes[0].Tag).Link);

            Rectangle bounds = links.Nodes[1].Bounds;
            // A left click two pixels inside the item link's node follows the link and moves the
            // main tree's selection to Target.
            Raise(links, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 2, bounds.Y + 2, 0));
            Assert.AreEqual("Target", Selected.Text);
            // BackLink returns to the item the link was followed from.
            Click("BackLink");
            Assert.AreEqual("Source", Selected.Text);
            Assert.AreEqual(2, links.Nodes.Count, "the links came back with their item");
        }

        [Test]
        public void ItemFound()
        {
            AddItem("Child", "Alpha");
            // Needle becomes Alpha's child. Alpha is then selected, so finding Needle has to move
            // the selection.
            AddItem("Child", "Needle");
            Select("Alpha");
            Click("FindItem");
            // The find dialog is modeless, so the timer leaves it alone and the test reaches it
            // through MainForm's FindItemDlg field.
            Form find = Get<Form>("FindItemDlg");
            Field<TextBox>(find, "NameBox").Text = "Needle";
            Raise(Field<Button>(find, "FindBtn"), "OnClick", EventArgs.Empty);
            UltraTree found = Field<UltraTree>(find, "FindAns");
            // Results arrive while messages are pumped. The loop waits up to 100 × 50 ms for the
            // first found node.
            for (int i = 0; i < 100 && found.Nodes.Count == 0; i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.AreEqual(1, found.Nodes.Count);
            // Selecting a found node selects its item in the main tree.
            found.Nodes[0].Selected = true;
            Assert.AreEqual("Needle", Selected.Text);

            // Cancel while a search runs stops the search, and the dialog stays.
            Field<TextBox>(find, "NameBox").Text = "Nothing like it";
            // Closes a modal dialog if one comes up during the cancel. If none comes, the answer
            // simply stays queued.
            Answer(dialog => dialog.Close());
            Raise(Field<Button>(find, "FindBtn"), "OnClick", EventArgs.Empty);
            Raise(Field<Button>(find, "CancelBtn"), "OnClick", EventArgs.Empty);
            // Polls bFindInProgress until it is false, for at most 5 seconds.
            for (int i = 0; i < 100 && Field<bool>(find, "bFindInProgress"); i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.IsTrue(find.Visible);
            // Modeless, so the test has to close it itself.
            find.Close();
        }

        [Test]
        public void TreeExportedAsTextAndXmlAndImportedBack()
        {
            AddItem("Child", "First");
            AddItem("Child", "Nested");
            SaveAs(Path.Combine(mDir, "tree.tnx"));
            string text = Path.Combine(mDir, "outline.txt");
            // ExportView opens two dialogs in turn: the first is accepted as it stands, the second
            // gets the outline's file name.
            Answer(Ok);
            Answer(FileName(text, 1));
            Click("ExportView");
            StringAssert.Contains("First", File.ReadAllText(text));
            StringAssert.Contains("Nested", File.ReadAllText(text));

            string xml = Path.Combine(mDir, "export.xml");
            // ExportXml asks only for a file name. Import then asks for the file, with type 3 used
            // here for XML, and shows one more dialog that is accepted.
            Answer(FileName(xml, 1));
            Click("ExportXml");
            Answer(FileName(xml, 3));
            Answer(Ok);
            Click("Import");
            // The import becomes a new file, export.tnx, named after the XML file.
            StringAssert.StartsWith("export.tnx", mForm.Text);
            Assert.AreSame(Node("First"), Node("Nested").Parent);

            // An XML file with a foreign element in one of its levels is refused whole.
            string bad = Path.Combine(mDir, "bad.xml");
            // Replace puts the foreign element in at every <SUBITEMS> in the file.
            File.WriteAllText(bad, File.ReadAllText(xml).Replace("<SUBITEMS>", "<SUBITEMS><WRONG />"));
            Answer(FileName(bad, 3));
            Answer(Ok);
            // A third dialog follows for the refused file and is closed.
            Answer(dialog => dialog.Close());
            Click("Import");
            // No bad.tnx is made, and the file from the XML import stays open.
            Assert.IsFalse(File.Exists(Path.Combine(mDir, "bad.tnx")));
            StringAssert.StartsWith("export.tnx", mForm.Text);

            // The text outline comes back as a file of its own, its items made now.
            Answer(FileName(text, 1));
            Answer(Ok);
            Click("Import");
            StringAssert.StartsWith("outline.tnx", mForm.Text);
            Assert.AreSame(Node("First"), Node("Nested").Parent);
            // Only the year of the creation time is compared against the clock.
            Assert.AreEqual(DateTime.Now.Year, ((StdItem)Node("Nested").Tag).CreatedTime.Year);
        }

        [Test]
        public void CompletedByAttributesAppliedToABranchAndHidden()
        {
            AddItem("Child", "Branch");
            AddItem("Child", "Task");
            AddItem("Child", "Step");
            // With HideDone on, items that become complete drop out of the tree.
            Click("HideDone");
            Select("Branch");
            Answer(delegate(Form dialog)
            {
                TrackBar progress = Field<TrackBar>(dialog, "ProgressBar");
                progress.Value = 100;
                // Setting Value does not raise Scroll, so OnScroll is called too, as dragging the
                // slider would do.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(progress, new object[] { EventArgs.Empty });
                // Ticked so the attributes also reach the items below the branch.
                Field<CheckBox>(dialog, "OptRecursive").Checked = true;
                Ok(dialog);
            });
            Click("ApplyAttr");
            StdItem branch = (StdItem)Node("Branch").Tag;
            // branch[0][0] is Step, two levels down, so the change went through the whole branch.
            Assert.AreEqual(100, ((StdItem)branch[0][0]).Progress);
            // Task, now complete, has no node any more.
            Assert.IsNull(Node("Task"));
            // The hidden items' nodes are gone, and the branch keeps the selection.
            Assert.AreEqual("Branch", Selected.Text);
        }

        [Test]
        public void CopiedItemPastedOntoItselfTakesACopyOfItsChildren()
        {
            AddItem("Child", "Parent");
            AddItem("Child", "Kid");
            Select("Parent");
            Click("ItemCopy");
            // Pasting an item onto itself asks a question, and Yes is pressed.
            Answer(Press("Yes"));
            Click("ItemPaste");
            StdItem parent = (StdItem)Node("Parent").Tag;
            // The pasted copy goes in as Parent's last child, after Kid, and holds a copy of Kid
            // only, not of itself.
            Assert.AreEqual(new[] { "Kid", "Parent" }, new[] { parent[0].Name, parent[1].Name });
            Assert.AreEqual(1, parent[1].Count);
            Assert.AreEqual("Kid", parent[1][0].Name);
        }

        [Test]
        public void DueReminderShownAndItsItemOpened()
        {
            AddItem("Child", "Other");
            Answer(delegate(Form dialog)
            {
                Field<ComboBox>(dialog, "NameBox").Text = "Call back";
                Field<CheckBox>(dialog, "ReminderBox").Checked = true;
                // Dated yesterday, so the reminder is already due when the item is made.
                Field<DateTimePicker>(dialog, "RemindDateBox").Value = DateTime.Today.AddDays(-1);
                Ok(dialog);
            });
            Click("Sibling");
            Select("Other");
            Form remind = null;
            // Searches the open forms for the RemindForm for up to 100 × 50 ms. It is found here
            // only because the timer did not close it as a modal dialog.
            for (int i = 0; i < 100 && remind == null; i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
                foreach (Form f in Application.OpenForms)
                    if (f is RemindForm)
                        remind = f;
            }
            Assert.IsNotNull(remind, "the reminder dialog");
            try
            {
                ListView list = Field<ListView>(remind, "ItemList");
                Button open = Field<Button>(remind, "OpenBtn");
                // A click on the row, then one on empty space, which clears the selection.
                list.Items[0].Selected = true;
                Raise(list, "OnClick", EventArgs.Empty);
                Assert.IsTrue(open.Enabled);
                list.Items[0].Selected = false;
                // Clearing the selection alone disables OpenBtn, without another click.
                Assert.IsFalse(open.Enabled);

                list.Items[0].Selected = true;
                Raise(open, "OnClick", EventArgs.Empty);
                // Open moves the main tree's selection to the reminded item.
                Assert.AreEqual("Call back", Selected.Text);
            }
            finally
            {
                // Closed in finally, so a failed assert does not leave it open.
                remind.Close();
            }
        }

        [Test]
        public void PrintPreviewShowsTheItems()
        {
            AddItem("Child", "First item");
            AddItem("Sibling", "Second item");
            List<Bitmap> pages = new List<Bitmap>();
            // PrintPreview opens two dialogs: the first is accepted as it stands, and the second
            // is the preview.
            Answer(Ok);
            Answer(delegate(Form dialog)
            {
                // The document the preview shows, printed again to page images.
                PreviewPrintController recorder = new PreviewPrintController();
                PrintDocument doc = ((PrintPreviewDialog)dialog).Document;
                // The PreviewPrintController makes Print render each page to an image instead of
                // sending it to a printer.
                doc.PrintController = recorder;
                doc.Print();
                foreach (PreviewPageInfo page in recorder.GetPreviewPageInfo())
                    pages.Add((Bitmap)page.Image);
                dialog.Close();
            });
            Click("PrintPreview");
            // Both items fit on a single page.
            Assert.AreEqual(1, pages.Count);
            // OnPage finds only text drawn in the same font and size as on the page, so Tahoma at
            // the configured size is used.
            Font font = new Font("Tahoma", Get<Configs>("AppConf").PrintingOptions.FontSize);
            Assert.IsTrue(OnPage(pages[0], "First item", font));
            Assert.IsTrue(OnPage(pages[0], "Second item", font));
            // A name that was never added is not found, so OnPage does not match just any text.
            Assert.IsFalse(OnPage(pages[0], "Third item", font));
        }

        [Test]
        public void PrintWithFocusOutsideTreeAndNotePrintsTheItems()
        {
            AddItem("Child", "Target");
            AddItem("Sibling", "Other");
            AddItem("Sibling", "First item");
            // Its link to an item deleted since has no icon to print.
            Answer(delegate(Form dialog)
            {
                Find(Field<UltraTree>(dialog, "ItemTree").Nodes, "Target").Selected = true;
                Ok(dialog);
            });
            Click("ItemLink");
            Rectangle target = Node("Target").Bounds;
            // A left press on Target's node selects it through the main tree's own mouse handling
            // before the delete.
            Raise(Get<UltraTree>("MainTree"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, target.X + 2, target.Y + 2, 0));
            // Yes confirms the delete.
            Answer(Press("Yes"));
            Click("ItemDelete");
            Assert.IsNull(Node("Target"));
            // The link list holds the focus when Print is clicked, not the tree or the note.
            Get<UltraTree>("LinkView").Focus();
            PrintOptions options = Get<Configs>("AppConf").PrintingOptions;
            // The old IncludeLinks value is put back in finally, since the dialog's check box
            // changes the shared settings.
            bool links = options.IncludeLinks;
            PreviewPrintController recorder = new PreviewPrintController();
            Answer(delegate(Form dialog)
            {
                // Links are included, so the link to the deleted Target is printed as well.
                Field<CheckBox>(dialog, "IncLinks").Checked = true;
                Ok(dialog);
            });
            Answer(delegate(Form dialog)
            {
                // The print dialog's document printed to page images.
                PrintDialog print = Field<PrintDialog>(dialog, "owner");
                // The PrintDialog, read from the form's owner field, gets the recorder. The form's
                // accept_button is then clicked to print.
                print.Document.PrintController = recorder;
                Raise(Field<Button>(print, "accept_button"), "OnClick", EventArgs.Empty);
            });
            try
            {
                Click("Print");
            }
            finally
            {
                options.IncludeLinks = links;
            }
            PreviewPageInfo[] pages = recorder.GetPreviewPageInfo();
            // One page, with First item on it, even though the link's target is gone.
            Assert.AreEqual(1, pages.Length);
            Assert.IsTrue(OnPage((Bitmap)pages[0].Image, "First item", new Font("Tahoma", Get<Configs>("AppConf").PrintingOptions.FontSize)));
        }

        [Test]
        public void CancelledSaveAsKeepsTheChange()
        {
            AddItem("Child", "Unsaved");
            Answer(dialog => dialog.Close());
            // SaveChanges is private, so it is called through reflection. The save dialog it shows
            // is closed without a name, and the call returns false.
            Assert.IsFalse((bool)typeof(MainForm).GetMethod("SaveChanges", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mForm, null));
            Answer(dialog => dialog.Close());
            // CloseFile also asks about the unsaved change. Its dialog is closed, and the file
            // stays open with the change.
            Click("CloseFile");
            Assert.IsNotNull(Node("Unsaved"));
            Assert.IsTrue(Get<DataFile>("CurFile").Modified);
        }

        [Test]
        public void PasswordSetThenFileOpenedAfterWrongPassword()
        {
            AddItem("Child", "Locked item");
            Answer(delegate(Form dialog)
            {
                // The new password goes into both boxes before OK.
                Field<TextBox>(dialog, "NewPwdBox").Text = "secret";
                Field<TextBox>(dialog, "NewPwdBox1").Text = "secret";
                Ok(dialog);
            });
            Click("Password");
            string path = Path.Combine(mDir, "locked.tnx");
            SaveAs(path);
            Click("CloseFile");

            // OpenFile shows the file dialog and then the password dialog. The third answer below
            // closes the BadPwd message.
            Answer(FileName(path, 1));
            Answer(delegate(Form dialog)
            {
                // Typed after this tick, so that the BadPwd message is answered in its own loop.
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    // Both tries happen in one callback. Ok with the wrong password blocks until
                    // the timer closes the message, and then the right password is sent.
                    TextBox box = Field<TextBox>(dialog, "PwdBox");
                    box.Text = "wrong";
                    Ok(dialog);
                    box.Text = "secret";
                    Ok(dialog);
                });
            });
            Answer(dialog => dialog.Close());
            Click("OpenFile");
            Assert.IsNotNull(Node("Locked item"));
            // A closed dialog left to its finalizer would end the process here.
            mSeen.Clear();
            for (int i = 0; i < 2; i++)
            {
                // Collected twice, each time waiting for finalizers, so objects released by the
                // first round's finalizers are finalized in the second.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            Application.DoEvents();
            // The file is still open after the finalizers have run.
            Assert.IsNotNull(Node("Locked item"));
        }

        // True when text, drawn in font, is somewhere on page: each of its dark pixels dark there.
        static bool OnPage(Bitmap page, string text, Font font)
        {
            List<Point> ink = new List<Point>();
            // The text is drawn black on a 200 × 40 white bitmap. Every pixel darker than half
            // brightness is kept as the text's shape.
            using (Bitmap image = new Bitmap(200, 40))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    g.DrawString(text, font, Brushes.Black, 0, 0);
                }
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.5)
                            ink.Add(new Point(x, y));
            }
            // The page's dark pixels are worked out once into an array, because GetPixel is slow
            // and the search below reads each of them many times.
            bool[,] dark = new bool[page.Width, page.Height];
            for (int x = 0; x < page.Width; x++)
                for (int y = 0; y < page.Height; y++)
                    dark[x, y] = page.GetPixel(x, y).GetBrightness() < 0.5;
            // Every offset where the 200 × 40 box fits on the page is tried. A match needs every
            // ink pixel to be dark there, so extra dark pixels around the text do not matter.
            for (int x = 0; x < page.Width - 200; x++)
                for (int y = 0; y < page.Height - 40; y++)
                    if (ink.TrueForAll(p => dark[x + p.X, y + p.Y]))
                        return true;
            return false;
        }

        [Test]
        public void CompleteGroupsInNumericOrderBothWays()
        {
            string tool = "Child";
            // Three items at 40, 100 and 20 percent. The first is added as a child and the others
            // as siblings, so all three share a parent.
            foreach (int percent in new[] { 40, 100, 20 })
            {
                Answer(delegate(Form dialog)
                {
                    Field<ComboBox>(dialog, "NameBox").Text = percent + " done";
                    // Typed over 100, which ticked Completed.
                    Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(dialog, "PercentBox").Value = 100;
                    Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(dialog, "PercentBox").Value = percent;
                    Ok(dialog);
                });
                Click(tool);
                tool = "Sibling";
            }
            UltraTree alt = Get<UltraTree>("AltTree");
            Get<UltraTree>("MainTree").Nodes[0].Selected = true;
            Infragistics.Win.UltraWinTabControl.UltraTabStripControl tabs = Get<Infragistics.Win.UltraWinTabControl.UltraTabStripControl>("AltViewTab");
            // Tab index 3 shows the view whose node texts are percentages, as the asserts below
            // show.
            tabs.SelectedTab = tabs.Tabs[3];
            alt.Focus();
            // A right click on the branch view opens its menu, which offers the order.
            Rectangle bounds = alt.Nodes[0].Bounds;
            Raise(alt, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + 2, 0));
            // Ascending gives 20, 40, 100 in numeric order, whereas a text sort would put "100%"
            // first.
            Click("Ascending");
            Assert.AreEqual(new[] { "20%", "40%", "100%" }, new[] { alt.Nodes[0].Text, alt.Nodes[1].Text, alt.Nodes[2].Text });
            Click("Descending");
            Assert.AreEqual(new[] { "100%", "40%", "20%" }, new[] { alt.Nodes[0].Text, alt.Nodes[1].Text, alt.Nodes[2].Text });
        }

        [Test]
        public void DeleteAfterExportKeptThroughSaveAndReopen()
        {
            AddItem("Child", "Kept");
            AddItem("Sibling", "Exported");
            AddItem("Child", "Inside");
            // Exported is selected, so the export takes it along with its child Inside.
            Select("Exported");
            string path = Path.Combine(mDir, "items.tnx");
            SaveAs(path);
            Answer(delegate(Form dialog)
            {
                // With option index 2 and DelAfter ticked, the exported items leave this file.
                Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(dialog, "ExportOpts").CheckedIndex = 2;
                Field<CheckBox>(dialog, "DelAfter").Checked = true;
                Ok(dialog);
            });
            Answer(FileName(Path.Combine(mDir, "out.tnx"), 1));
            Click("ExportItems");
            // The delete marks the file modified, so SaveFile writes it.
            Assert.IsTrue(Get<DataFile>("CurFile").Modified);
            Click("SaveFile");
            Click("CloseFile");
            Open(path);
            // After reopening, only the item that was not exported remains.
            Assert.IsNotNull(Node("Kept"));
            Assert.IsNull(Node("Exported"));
            Assert.IsNull(Node("Inside"));
        }

        // Tools > Options with the timed save minutes typed, then OK.
        void SetTimedSave(int minutes)
        {
            Answer(delegate(Form dialog)
            {
                Field<NumericUpDown>(dialog, "TimedSaveBox").Value = minutes;
                Ok(dialog);
            });
            Click("Options");
        }

        [Test]
        public void TimedSaveSetToZeroAfterMinutesIsOff()
        {
            Configs conf = Get<Configs>("AppConf");
            // The old value is saved back in finally, since Options writes to the shared settings.
            short old = conf.TimedSaveTime;
            try
            {
                SetTimedSave(1);
                // Minutes above zero create the TimedCheck held in TimedSave, and zero removes it,
                // leaving null.
                Assert.IsNotNull(Get<TimedCheck>("TimedSave"));
                SetTimedSave(0);
                Assert.IsNull(Get<TimedCheck>("TimedSave"));
            }
            finally
            {
                conf.TimedSaveTime = old;
                conf.Save();
            }
        }
    }
}
