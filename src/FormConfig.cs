/*
 * Shows the settings in a dialog: the constructor copies a Config into the check boxes, and
 * GetConfig builds a new Config from them after the dialog closes. Two handlers keep each
 * dependent check box enabled only while its parent box is checked, and the link handlers open a
 * web page or the manual.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace AllLaunch {
    public partial class FormConfig : Form {
        /// <summary>
        /// Setting Checked here fires the designer-wired CheckedChanged handlers when a value turns
        /// true, which enables the dependent boxes that start disabled.
        /// </summary>
        public FormConfig(Config config) {
            InitializeComponent();

            this.checkTopFront.Checked = config.TopFront;
            this.checkTaskTray.Checked = config.TaskTray;
            this.checkStartUpTray.Checked = config.StartUpTray;
            this.checkStartUpLaunch.Checked = config.StartUpLaunch;
            this.checkStartUpLaunchMin.Checked = config.StartUpLaunchMin;
            this.checkKill.Checked = config.Kill;
        }

        /// <summary>
        /// Reads Checked regardless of Enabled, and leaves TitleIndex at its default of 0.
        /// </summary>
        public Config GetConfig() {
            Config config = new Config();

            config.TopFront = this.checkTopFront.Checked;
            config.TaskTray = this.checkTaskTray.Checked;
            config.StartUpTray = this.checkStartUpTray.Checked;
            config.StartUpLaunch = this.checkStartUpLaunch.Checked;
            config.StartUpLaunchMin = this.checkStartUpLaunchMin.Checked;
            config.Kill = this.checkKill.Checked;

            return config;
        }

        private void checkStartUpLaunch_CheckedChanged(object sender, EventArgs e) {
            this.checkStartUpLaunchMin.Enabled = this.checkStartUpLaunch.Checked;
        }

        private void checkTaskTray_CheckedChanged(object sender, EventArgs e) {
            this.checkStartUpTray.Enabled = this.checkTaskTray.Checked;
        }

        private void linkVector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            this.linkVector.LinkVisited = true;
            Process.Start("http://www.vector.co.jp/soft/dl/winnt/util/se501128.html");
        }

        private void linkManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The relative path resolves against the current working directory, not the
            // executable's folder.
            if (File.Exists(APL.MANUAL)) {
                this.linkManual.LinkVisited = true;
                Process.Start(APL.MANUAL);
            } else {
                MessageBox.Show("取扱説明書が見つかりませんでした", "まとめて起動", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
