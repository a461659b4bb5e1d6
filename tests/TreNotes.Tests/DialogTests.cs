/*
 * Drives the login, link, icon and options dialogs by setting their private controls through
 * reflection and then invoking the protected OnClick of their buttons, so each dialog's own OK
 * handler runs without a real mouse. Field and Click are the reflection helpers every test uses.
 * If a named field is missing, GetField returns null and the test fails with an exception, so
 * renamed designer fields break these tests. The options test changes the shared settings store,
 * and puts the old values back in its finally block.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // The password, link, icon and options dialogs, driven through their own OK handlers.
    [TestFixture]
    public class DialogTests
    {
        /// <summary>
        /// Control.OnClick is protected, so it is looked up on Control and invoked on the button.
        /// Reflection dispatches virtually, so Button's own override runs and applies any
        /// DialogResult set on the button, as a real click would.
        /// </summary>
        static void Click(Button button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Reads a non-public instance field by name from the object's runtime type, where
        /// designer-made controls are held. The cast throws if the field holds another type.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Test]
        public void LoginFormRefusesWrongPasswordAndAcceptsRightOne()
        {
            LoginForm form = new LoginForm();
            // Pwd gets the stored hash of the right password, as a loaded file would hold it. The
            // two clicks below check the typed text against it.
            form.Pwd = DataFile.GetPasswordHash("secret");
            // Once shown, the form is listed in Application.OpenForms. The timer below skips it
            // there and closes any other window.
            form.Show();
            TextBox box = Field<TextBox>(form, "PwdBox");
            int shown = 0;
            // The BadPwd message box is modal; this timer ticks inside its loop and closes it.
            Timer closer = new Timer();
            closer.Interval = 200;
            closer.Tick += (s, e) =>
            {
                // The list is copied first, because closing a form changes Application.OpenForms
                // while it is being enumerated.
                foreach (Form other in new System.Collections.ArrayList(Application.OpenForms))
                    if (other != form)
                    {
                        // Counts each window closed, so the assert below proves that exactly one
                        // window came up for the wrong password.
                        shown++;
                        other.Close();
                    }
            };
            closer.Start();

            box.Text = "wrong";
            // This call returns only after the timer has closed the message box, because the box
            // blocks inside the OK handler.
            Click(Field<Button>(form, "OKBtn"));
            // Stopped before the right password is tried, so nothing opened after this point is
            // closed or counted.
            closer.Stop();
            Assert.AreEqual(1, shown, "the BadPwd message");
            // A refused password sets neither DialogResult nor PwdStr.
            Assert.AreNotEqual(DialogResult.OK, form.DialogResult);
            Assert.IsNull(form.PwdStr);

            box.Text = "secret";
            Click(Field<Button>(form, "OKBtn"));
            Assert.AreEqual(DialogResult.OK, form.DialogResult);
            // PwdStr holds the plain text typed, not the hash held in Pwd.
            Assert.AreEqual("secret", form.PwdStr);
        }

        [TestCase(LinkItem.LinkTypes.URL, "www.example.org")]
        [TestCase(LinkItem.LinkTypes.Email, "someone@example.org")]
        [TestCase(LinkItem.LinkTypes.Phone, "+44 20 7946 0000")]
        public void LinkFormMakesLinkOfItsType(object typeIn, string address)
        {
            // The enum is internal to the program, so it comes in as an object.
            LinkItem.LinkTypes type = (LinkItem.LinkTypes)typeIn;
            LinkForm form = new LinkForm(type);
            Field<TextBox>(form, "NameBox").Text = "Name";
            Field<TextBox>(form, "AddrBox").Text = address;
            Click(Field<Button>(form, "OKBtn"));
            LinkItem link = form.ALink;
            // The link the form made carries the type given to the constructor.
            Assert.AreEqual(type, link.Type);
            Assert.AreEqual("Name", link.Name);

            // Edited again, the same link shows its address and keeps its type.
            LinkForm edit = new LinkForm(type);
            // Setting ALink fills the edit form's boxes from an existing link.
            edit.ALink = link;
            // EndsWith lets the box show the address with text put in front of it; URL links get
            // such a prefix, as the link test in MainFormTests shows.
            StringAssert.EndsWith(address, Field<TextBox>(edit, "AddrBox").Text);
            Field<TextBox>(edit, "NameBox").Text = "Other";
            Click(Field<Button>(edit, "OKBtn"));
            // OK updates the same LinkItem given to ALink rather than making a new one, so
            // anything holding that item sees the new name.
            Assert.AreSame(link, edit.ALink);
            Assert.AreEqual(type, link.Type);
            Assert.AreEqual("Other", link.Name);
        }

        [Test]
        public void ChgIconFormWithIconNotInListHidesIcon()
        {
            Configs conf = new Configs();
            conf.Load();
            ItemIcons icons = new ItemIcons();
            icons.LoadIconGroups();
            ChgIconForm form = new ChgIconForm(icons, conf);
            // With Selection 0 the grid starts with nothing selected, which is why OK is disabled
            // in the first assert.
            form.Selection = 0;
            form.Show();
            try
            {
                Assert.IsFalse(Field<Button>(form, "OKBtn").Enabled, "nothing to take while no icon is selected");
                // Clicking NoIconBox ends the dialog with OK and HideIcon set, even while no icon
                // is selected.
                Click(Field<Button>(form, "NoIconBox"));
                Assert.AreEqual(DialogResult.OK, form.DialogResult);
                Assert.IsTrue(form.HideIcon);
            }
            finally
            {
                // Closed in finally, so a failed assert does not leave the shown form open.
                form.Close();
            }
        }

        [Test]
        public void OptionFormOkWritesSettingThatSaveAndLoadKeep()
        {
            Configs conf = new Configs();
            conf.Load();
            int old = conf.NavHistorySize;
            // wanted always differs from the stored size: 26 when it is already 25, otherwise 25.
            // The assert after OK therefore proves that the handler wrote it.
            int wanted = old == 25 ? 26 : 25;
            bool oldBold = conf.Bold;
            CommonData data = new CommonData();
            data.AppConf = conf;
            data.Icons = new ItemIcons();
            data.Icons.LoadIconGroups();
            OptionForm form = new OptionForm(data);
            form.Show();
            try
            {
                Field<NumericUpDown>(form, "HistoryBox").Value = wanted;
                Field<CheckBox>(form, "BoldBox").Checked = !oldBold;
                Click(Field<Button>(form, "OKBtn"));
                // OK writes straight into the Configs object handed over through CommonData.
                Assert.AreEqual(wanted, conf.NavHistorySize);

                // A fresh Configs loaded after Save shows that both values went through the
                // settings store, not only through memory.
                conf.Save();
                Configs back = new Configs();
                back.Load();
                Assert.AreEqual(wanted, back.NavHistorySize);
                Assert.AreEqual(!oldBold, back.Bold);
            }
            finally
            {
                form.Close();
                // The old values are restored and saved even when an assert fails, because the
                // test changes the shared settings.
                conf.NavHistorySize = old;
                conf.Bold = oldBold;
                conf.Save();
            }
        }
    }
}
