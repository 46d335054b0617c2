/*
 * These tests check FormMain end to end against files prepared by the base class. SaveSoft and
 * SaveConfig write the groups and options before a form is shown. Buttons and menu items are then
 * clicked, or handlers are called by name, as a user would trigger them. Launches are observed
 * through Started, which returns a process id (zero when the program has not run), and through
 * Launched. Several checks wait, because hiding to the tray and launching programs finish after
 * the triggering call returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AllLaunch.Tests
{
    public class FormMainTests : FormTestBase
    {
        [Fact]
        public void StartSelectsSavedGroupAndListsItsPrograms()
        {
            SaveSoft(Group("A", "a"), Group("B", "b1", "b2"));
            // TitleIndex 1 selects the second saved group, B, at start.
            SaveConfig(new Config { TitleIndex = 1 });

            FormMain form = Show(new FormMain());

            ComboBox combo = Find<ComboBox>(form, "comboTitle");
            Assert.Equal(new object[] { "A", "B" }, combo.Items.Cast<object>());
            Assert.Equal(1, combo.SelectedIndex);
            ToolStripItem[] programs = MenuItem(form, "SoftStripMenuItem").DropDownItems.Cast<ToolStripItem>().ToArray();
            Assert.Equal(new[] { "b1.sh", "b2.sh" }, programs.Select(item => item.Text));
            // Each program entry carries an image, which is its icon.
            Assert.All(programs, item => Assert.NotNull(item.Image));
        }

        [Fact]
        public void LaunchStartsTickedProgramsOfCurrentGroupOnce()
        {
            SoftList current = Group("A", "a");
            // An unticked program is stored in the group but is not part of a launch.
            current.Add(false, Program("unticked"));
            SaveSoft(current, Group("B", "b"));
            FormMain form = Show(new FormMain());
            Button launch = Find<Button>(form, "buttonLaunch");

            launch.PerformClick();
            // The mark lands in the program's own folder, its working directory.
            Assert.NotEqual(0, Started("a"));
            // A second click must not start anything again. The sleep gives any late or duplicate
            // start time to appear before the count.
            launch.PerformClick();
            System.Threading.Thread.Sleep(1000);

            // Exactly one launch means a's single start, with nothing from the unticked entry or
            // from group B.
            Assert.Single(Launched());
        }

        [Fact]
        public void EndClosesLaunchedPrograms()
        {
            SaveSoft(Group("A", "a", "b"));
            FormMain form = Show(new FormMain());
            Find<Button>(form, "buttonLaunch").PerformClick();
            // Started gives the launched program's process id, so the test can wait on the real
            // processes.
            Process a = Process.GetProcessById(Started("a"));
            Process b = Process.GetProcessById(Started("b"));

            Find<Button>(form, "buttonExit").PerformClick();

            // Each program has five seconds to end after Exit.
            Assert.True(a.WaitForExit(5000));
            Assert.True(b.WaitForExit(5000));
        }

        [Fact]
        public void ChoosingAnotherGroupMakesItCurrent()
        {
            SaveSoft(Group("A", "a"), Group("B", "b", "gone"));
            FormMain form = Show(new FormMain());
            ComboBox combo = Find<ComboBox>(form, "comboTitle");
            // A program deleted since the start stays listed, without its icon.
            File.Delete(Path.Combine(Dir, "progs", "gone.sh"));

            combo.SelectedIndex = 1;
            // SelectionChangeCommitted is raised only by a user's choice.
            Call(form, "comboTitle_SelectedIndexCommitted", combo, EventArgs.Empty);
            Find<Button>(form, "buttonLaunch").PerformClick();

            Assert.NotEqual(0, Started("b"));
            // The tray menu's title entry follows the newly current group.
            Assert.Equal("B", MenuItem(form, "CMenuTitle").Text);
            Assert.Equal(new[] { "b.sh", "gone.sh" }, MenuItem(form, "SoftStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
            // The choice is also written into the config as the group's index.
            Assert.Equal(1, ((Config)Get(form, "m_config")).TitleIndex);
        }

        [Fact]
        public void SoftMenuItemLaunchesJustThatProgramAndShowsItChecked()
        {
            SaveSoft(Group("A", "a", "b"));
            FormMain form = Show(new FormMain());
            ToolStripMenuItem soft = MenuItem(form, "SoftStripMenuItem");

            // A menu entry launches only its own program, whatever its tick or group launch state.
            soft.DropDownItems[1].PerformClick();
            Assert.NotEqual(0, Started("b"));
            // The drop-down is opened before its Checked states are read, as a user would see
            // them.
            soft.ShowDropDown();

            Assert.Single(Launched());
            Assert.Equal(new[] { false, true }, soft.DropDownItems.Cast<ToolStripMenuItem>().Select(item => item.Checked));
        }

        [Fact]
        public void MinimizingWithTraySettingMovesProgramsIntoTray()
        {
            SaveSoft(Group("A", "a"));
            // TaskTray is the setting that makes minimizing hide the window into the notification
            // area.
            SaveConfig(new Config { TaskTray = true });
            FormMain form = Show(new FormMain());
            NotifyIcon tray = (NotifyIcon)Get(form, "notifyIcon");
            ToolStripMenuItem soft = MenuItem(form, "SoftStripMenuItem");
            ToolStripMenuItem trayTitle = MenuItem(form, "CMenuTitle");

            form.WindowState = FormWindowState.Minimized;
            // Hiding happens after the resize, so the test waits for it.
            WaitUntil(() => !form.Visible);
            Assert.True(tray.Visible);
            // While in the tray, the program entries move under the tray title menu and leave the
            // main menu empty.
            Assert.Equal("a.sh", trayTitle.DropDownItems.Cast<ToolStripItem>().Single().Text);
            Assert.Empty(soft.DropDownItems);

            // NotifyIcon has no way to raise its double-click from code.
            Call(form, "notifyIcon_DoubleClick", tray, EventArgs.Empty);
            WaitUntil(() => form.Visible && form.WindowState == FormWindowState.Normal);
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.False(tray.Visible);
            ToolStripItem program = soft.DropDownItems.Cast<ToolStripItem>().Single();
            Assert.Equal("a.sh", program.Text);
            // The entry belongs to the main menu again rather than remaining under the tray menu.
            Assert.Equal(soft, program.OwnerItem);
            Assert.Empty(trayTitle.DropDownItems);
        }

        [Fact]
        public void StartUpOptionsLaunchTheGroupAndStartInTray()
        {
            SaveSoft(Group("A", "a"));
            // StartUpTray takes effect only alongside TaskTray, matching how the config dialog
            // enables it.
            SaveConfig(new Config { StartUpLaunch = true, TaskTray = true, StartUpTray = true });

            FormMain form = Show(new FormMain());

            Assert.NotEqual(0, Started("a"));
            WaitUntil(() => !form.Visible);
            Assert.False(form.Visible);
        }

        [Fact]
        public void ExitMenuClosesAndSavesConfig()
        {
            SaveSoft(Group("A"), Group("B"));
            SaveConfig(new Config { TitleIndex = 1, Kill = true });
            FormMain form = Show(new FormMain());
            // The config file is removed after loading, so its presence afterwards proves that
            // exiting wrote it.
            File.Delete(Path.Combine(Dir, "Config.xml"));

            MenuItem(form, "MenuExit").PerformClick();

            Assert.True(form.IsDisposed);
            Config saved = LoadConfig();
            Assert.Equal(1, saved.TitleIndex);
            Assert.True(saved.Kill);
        }

        [Fact]
        public void LoadKeepsEmptyGroupsAndStopsAtThree()
        {
            // Only the first three groups are read, and empty ones keep their place. The menu
            // stays empty because the current group, A, has no programs.
            SaveSoft(Group("A"), Group("B", "b"), Group("C"), Group("D", "d"));

            FormMain form = Show(new FormMain());

            Assert.Equal(new object[] { "A", "B", "C" }, Find<ComboBox>(form, "comboTitle").Items.Cast<object>());
            Assert.Empty(MenuItem(form, "SoftStripMenuItem").DropDownItems);
        }

        [Fact]
        public void BrokenSoftFileStartsEmptyAfterItsMessage()
        {
            // An empty file fails to load. The queued OK dismisses the error message that appears
            // during construction.
            File.WriteAllText(Path.Combine(Dir, "SoftManage.xml"), "");
            AnswerMessageBox(DialogResult.OK);

            FormMain form = Show(new FormMain());
            // Launch and opening the menu must still work with no groups loaded, and closing must
            // still save the config.
            Find<Button>(form, "buttonLaunch").PerformClick();
            MenuItem(form, "SoftStripMenuItem").ShowDropDown();
            form.Close();

            Assert.True(File.Exists(Path.Combine(Dir, "Config.xml")));
        }
    }
}
