/*
 * Each test drives a dialog in place and then passes what its OK would return into a FormMain: it
 * writes that value into the form's fields, saves, and reads it back through a fresh FormMain. For
 * group management, the dialog edits clones of the loaded groups, and the edited list is set into
 * m_softListMain and written with SaveSoftXmlFile. For options, GetConfig's result is placed in
 * m_config, and closing the form persists it. Both halves rely on the next FormMain reading the
 * same files the first one wrote.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AllLaunch.Tests
{
    /// <summary>
    /// The dialogs are shown without their modal loop; what their OK hands back is given to
    /// FormMain the way its menu handlers take it.
    /// </summary>
    public class DialogTests : FormTestBase
    {
        [Fact]
        public void SoftManageEditsGroupsAndProgramsThatComeBackAfterSave()
        {
            // Opened with no group, it starts one for the programs to go in.
            Assert.Single(Show(new FormSoftManage(new List<SoftList>(), 0)).SoftList);
            SaveSoft(Group("A", "a1", "a2", "a3"));
            FormMain main = Show(new FormMain());
            // The dialog gets clones, so its edits reach the form only when its SoftList is set
            // back below.
            List<SoftList> copy = ((List<SoftList>)Get(main, "m_softListMain")).Select(group => group.Clone()).ToList();
            FormSoftManage dialog = Show(new FormSoftManage(copy, 0));
            CheckedListBox programs = Find<CheckedListBox>(dialog, "checkedList");
            Button addTitle = Find<Button>(dialog, "buttonAddTitle");

            // Deleting the selected first program leaves a2 and a3. Unticking index 1 then clears
            // a3's launch flag, which is how "a3.sh False" comes about.
            programs.SelectedIndex = 0;
            Find<Button>(dialog, "buttonDeleteSoft").PerformClick();
            programs.SetItemChecked(1, false);
            // The new group starts with no programs, so there is nothing for Delete to act on.
            addTitle.PerformClick();
            Assert.False(Find<Button>(dialog, "buttonDeleteSoft").Enabled);
            addTitle.PerformClick();
            // A third group reaches the limit of three, so Add Title turns off.
            Assert.False(addTitle.Enabled);
            // The answer is queued before the click because removing a group raises a message box
            // that would otherwise block the test.
            AnswerMessageBox(DialogResult.Yes);
            Find<Button>(dialog, "buttonRemoveTitle").PerformClick();
            Assert.True(addTitle.Enabled);

            Set(main, "m_softListMain", dialog.SoftList);
            Call(main, "SaveSoftXmlFile", Get(main, "XML_SOFT_PATH"));
            FormMain next = Show(new FormMain());

            // After the removal two groups remain, and the added one has an empty title.
            Assert.Equal(new object[] { "A", "" }, Find<ComboBox>(next, "comboTitle").Items.Cast<object>());
            List<string> loaded = new List<string>();
            foreach (SoftItem item in (SoftList)Get(next, "m_softList"))
            {
                loaded.Add(System.IO.Path.GetFileName(item.fileName) + " " + item.launchFlag);
            }
            Assert.Equal(new[] { "a2.sh True", "a3.sh False" }, loaded);
        }

        [Fact]
        public void ConfigShowsAndHandsBackOptionsThatOutliveRestart()
        {
            FormConfig dialog = Show(new FormConfig(new Config { TaskTray = true, Kill = true }));
            CheckBox taskTray = Find<CheckBox>(dialog, "checkTaskTray");
            CheckBox startUpLaunch = Find<CheckBox>(dialog, "checkStartUpLaunch");
            // With TaskTray set, the start-in-tray box is available. The launch-minimized box
            // follows StartUpLaunch, which is still false here.
            Assert.True(Find<CheckBox>(dialog, "checkStartUpTray").Enabled);
            Assert.False(Find<CheckBox>(dialog, "checkStartUpLaunchMin").Enabled);

            taskTray.Checked = false;
            startUpLaunch.Checked = true;
            Find<CheckBox>(dialog, "checkTopFront").Checked = true;
            Assert.False(Find<CheckBox>(dialog, "checkStartUpTray").Enabled);
            Assert.True(Find<CheckBox>(dialog, "checkStartUpLaunchMin").Enabled);
            Config handedBack = dialog.GetConfig();
            // Traced in Options order: TopFront was ticked, TaskTray unticked, StartUpTray off
            // with TaskTray, StartUpLaunch ticked, StartUpLaunchMin left off, and Kill kept from
            // the constructor.
            Assert.Equal(new[] { true, false, false, true, false, true }, Options(handedBack));

            FormMain main = Show(new FormMain());
            Set(main, "m_config", handedBack);
            // Closing writes m_config, and the next FormMain starts from that file.
            main.Close();
            FormMain next = Show(new FormMain());

            Assert.True(next.TopMost);
            // The loaded config is passed back through FormConfig, so the check covers what the
            // dialog would show after a restart.
            Assert.Equal(Options(handedBack), Options(new FormConfig((Config)Get(next, "m_config")).GetConfig()));
        }

        /// <summary>
        /// The order here is the one the expected arrays above are written in.
        /// </summary>
        private static bool[] Options(Config config)
        {
            return new[] { config.TopFront, config.TaskTray, config.StartUpTray, config.StartUpLaunch, config.StartUpLaunchMin, config.Kill };
        }
    }
}
