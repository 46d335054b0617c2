/*
 * Launches a chosen group of programs together, then closes, raises or minimizes them as one set,
 * from either the main window or its tray icon menu. The constructor reads settings and program
 * groups from two XML files. RenewDispTitle then makes one group current in m_softList, sizes
 * m_aryProcess to match and rebuilds the menu items. m_softList, m_aryProcess and
 * m_arySoftMenuItem are index-parallel: entry n of each is the same program, its started process
 * and its menu item. The window buttons and the tray menu entries call the same handlers. Closing
 * saves the settings; the group file is saved only when the management dialog is accepted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

namespace AllLaunch
{
    public class FormMain : System.Windows.Forms.Form
    {
        // API定義
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Standard ShowWindow command values: 1 shows the window at its normal size and position,
        /// 6 minimizes it.
        /// </summary>
        const int SW_NORMAL = 1;
        const int SW_MINIMIZE = 6;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem ConfigStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuSoftManage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuExit;
        private System.Windows.Forms.ComboBox comboTitle;
        private System.Windows.Forms.Button buttonLaunch;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonFront;
        private System.Windows.Forms.Button buttonMinimum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuTaskTray;
        private System.Windows.Forms.ToolStripMenuItem CMenuTitle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem CMenuLaunch;
        private System.Windows.Forms.ToolStripMenuItem CMenuSoftExit;
        private System.Windows.Forms.ToolStripMenuItem CMenuFront;
        private System.Windows.Forms.ToolStripMenuItem CMenuMinimum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem CMenuExit;
        private System.Windows.Forms.ToolStripMenuItem SoftStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuConfig;
        private System.Windows.Forms.ToolStripMenuItem CMenuConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// The file name is appended with no separator added, and the directory is the working
        /// directory at the time the form is built, not necessarily the executable's folder.
        /// </summary>
        private string XML_SOFT_PATH =
            System.Environment.CurrentDirectory + APL.XML_SOFT_NAME;
        private string XML_CONFIG_PATH =
            System.Environment.CurrentDirectory + APL.XML_CONFIG_NAME;
        /// <summary>
        /// Root element that SaveSoftXmlFile wraps around all groups.
        /// </summary>
        private string XML_SOFT_ELEMENT = "AllLaunch";
        /// <summary>
        /// One slot per item of m_softList, null until that program is launched; RenewDispTitle
        /// replaces the whole array, so processes started from an earlier group stop being tracked.
        /// </summary>
        private Process[] m_aryProcess;
        /// <summary>
        /// Currently selected group, taken from m_softListMain by RenewDispTitle, or an empty
        /// SoftList when there are no groups.
        /// </summary>
        private SoftList m_softList;
        /// <summary>
        /// APL.MAX_TITLE_NUM only sets the list's starting capacity here; the limit itself is
        /// checked in LoadSoftXmlFile.
        /// </summary>
        private List<SoftList> m_softListMain = new List<SoftList>(APL.MAX_TITLE_NUM);
        /// <summary>
        /// Menu item n launches program n; its Tag holds n, and it sits in either the main Soft
        /// menu or the tray title menu, never both.
        /// </summary>
        private ToolStripMenuItem[] m_arySoftMenuItem = null;
        /// <summary>
        /// Replaced as a whole by MenuConfig_Click when the settings dialog is accepted; saved on
        /// close.
        /// </summary>
        private Config m_config = new Config();

        /// <summary>
        /// コンストラクタ（メインフォーム初期化）
        /// </summary>
        public FormMain()
        {
            // Must run first: loading calls RenewDispTitle, which fills comboTitle, reads
            // notifyIcon and builds menu items.
            InitializeComponent();
            // 設定情報を読み込み
            if (File.Exists(XML_CONFIG_PATH))
            {
                LoadConfigXmlFile(XML_CONFIG_PATH);
                // TopMost is only applied when a settings file was found; otherwise the designer
                // default stays.
                TopMost = m_config.TopFront;
            }
            // ソフトデータを読み込み
            if (File.Exists(XML_SOFT_PATH))
            {
                LoadSoftXmlFile(XML_SOFT_PATH);
                // The saved index is range-checked inside RenewDispTitle, so a stale index falls
                // back to the first group.
                RenewDispTitle(m_config.TitleIndex);
            }
            if (0 >= m_softListMain.Count)
            {
                // Without a group (no SoftManage.xml, or one that yields none) everything starts
                // empty but non-null, so the loops over items, processes and menu items run zero
                // times.
                m_softList = new SoftList();
                m_aryProcess = new Process[0];
                m_arySoftMenuItem = new ToolStripMenuItem[0];
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // components owns notifyIcon and contextMenuTaskTray, both created with it in
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ソフトListをXMLファイル(ユーザデータ)に保存する
        /// </summary>
        /// <param name="path">ファイル名（フルパス）</param>
        private void SaveSoftXmlFile(string path)
        {
            // Declared outside the try so the finally block can close a writer that failed part
            // way; the file may then be left incomplete.
            XmlTextWriter writer = null;
            try
            {
                // XMLのライター作成
                writer = new XmlTextWriter(path, System.Text.Encoding.GetEncoding("UTF-8"));
                writer.Formatting = Formatting.Indented;

                // DOCUMENTの開始を書きます。
                writer.WriteStartDocument();

                // ROOT要素の開始を書きます。
                writer.WriteStartElement(XML_SOFT_ELEMENT);
                // ソフト情報を
                foreach (SoftList softList in m_softListMain)
                {
                    // Groups are written in list order, which is the order TitleIndex and the
                    // combo box index into.
                    softList.GetXmlTextWriter(writer);
                }
                // ROOT要素の終了を書きます。
                writer.WriteEndElement();
                // DOCUMENTの終了を書きます。
                writer.WriteEndDocument();

            }
            catch (XmlException e)
            {
                // Only XmlException and IOException are reported here; any other exception type
                // passes to the caller.
                MessageBox.Show("ソフト管理ファイルの書き込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IOException e)
            {
                MessageBox.Show("ソフト管理ファイルの書き込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// 設定情報をXMLファイルに保存する
        /// </summary>
        /// <param name="path">ファイル名（フルパス）</param>
        private void SaveConfigXmlFile(string path)
        {
            XmlTextWriter writer = null;
            try
            {
                // XMLのライター作成
                writer = new XmlTextWriter(path, System.Text.Encoding.GetEncoding("UTF-8"));
                // Config writes the whole document itself, with no start or root element added
                // here.
                m_config.GetXmlTextWriter(writer);
            }
            catch (XmlException e)
            {
                MessageBox.Show("設定ファイルの書き込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IOException e)
            {
                MessageBox.Show("設定ファイルの書き込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// ソフトListをXMLファイルから読み込む
        /// </summary>
        /// <param name="path">ファイル名（フルパス）</param>
        private void LoadSoftXmlFile(string path)
        {
            XmlTextReader textReader = null;
            try
            {
                textReader = new XmlTextReader(path);
                // Reads groups one after another from the same reader until SetXmlTextReader
                // returns false or the cap is reached; groups past the cap stay unread.
                while (m_softListMain.Count < APL.MAX_TITLE_NUM)
                {
                    SoftList editSoftList = new SoftList();
                    if (!editSoftList.SetXmlTextReader(textReader))
                    {
                        break;
                    }
                    // If a later group throws, the groups added before it stay in m_softListMain,
                    // so a file broken part way still yields its earlier groups.
                    m_softListMain.Add(editSoftList);
                }
            }
            catch (XmlException e)
            {
                MessageBox.Show("ソフト管理ファイルの読み込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IOException e)
            {
                MessageBox.Show("ソフト管理ファイルの読み込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (textReader != null) textReader.Close();
            }
        }

        /// <summary>
        /// 設定情報をXMLファイルから読み込む
        /// </summary>
        /// <param name="path">ファイル名（フルパス）</param>
        private void LoadConfigXmlFile(string path)
        {
            XmlTextReader textReader = null;
            try
            {
                textReader = new XmlTextReader(path);
                // A failure may leave m_config partly filled; whatever was set before the
                // exception stays.
                m_config.SetXmlTextReader(textReader);
            }
            catch (XmlException e)
            {
                MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IOException e)
            {
                MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" + e.Message, "まとめて起動",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (textReader != null) textReader.Close();
            }
        }

        /// <summary>
        /// メインメニューのソフトアイテム項目を自動生成する
        /// </summary>
        private void EntrySoftStripMenuItem()
        {
            // Provides the folder icon shared by every "open location" sub-item.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            // ソフト情報に記憶されている数だけアイテムを生成
            m_arySoftMenuItem = new ToolStripMenuItem[m_softList.Count];
            // Both menus are cleared because the previous group's items may sit in either one,
            // depending on the tray state.
            SoftStripMenuItem.DropDownItems.Clear();
            CMenuTitle.DropDownItems.Clear();
            int nIndex = 0;
            foreach (SoftItem editSoftItem in m_softList)
            {
                // メニューアイテム生成
                // A program deleted since the load is still listed, without an icon.
                m_arySoftMenuItem[nIndex] = new ToolStripMenuItem(Path.GetFileName(editSoftItem.fileName),
                    File.Exists(editSoftItem.fileName) ? Icon.ExtractAssociatedIcon(editSoftItem.fileName).ToBitmap() : null,
                    new EventHandler(SoftStripMenuItem_Click));
                // SoftStripMenuItem_Click reads this index directly, and OpenDirectory_Click
                // reaches it through the sub-item's OwnerItem.
                m_arySoftMenuItem[nIndex].Tag = nIndex; // メニューアイテムにソフトデータ配列番号を記憶
                // サブメニューアイテム生成
                ToolStripMenuItem cMenuOpenDir = new ToolStripMenuItem(
                    "ソフトの場所を開く(&F)", (Image)resources.GetObject("OpenDirectory.Image"),
                    new EventHandler(OpenDirectory_Click));
                m_arySoftMenuItem[nIndex].DropDownItems.Add(cMenuOpenDir); // サブメニューアイテム追加
                // メニューアイテム追加
                if (!notifyIcon.Visible)
                {
                    // Items go where FormMain_Resize and notifyIcon_DoubleClick would have put
                    // them, so a rebuild made while in the tray lands in the tray menu.
                    SoftStripMenuItem.DropDownItems.Add(m_arySoftMenuItem[nIndex]);
                }
                else
                {
                    CMenuTitle.DropDownItems.Add(m_arySoftMenuItem[nIndex]);
                }

                // Counted for every item, keeping the menu array aligned with m_softList and
                // m_aryProcess.
                nIndex++;
            }
        }

        /// <summary>
        /// 生存中プロセスのスレッド状態更新
        /// </summary>
        private void UpdateResponding()
        {
            // Process caches its window data; Refresh discards the cache so MainWindowHandle and
            // Responding are read again, e.g. for a program that had not yet created its window
            // when first queried.
            for (int nIndex = 0; nIndex < m_softList.Count; nIndex++)
            {
                if (m_aryProcess[nIndex] != null && !(m_aryProcess[nIndex].HasExited))
                {
                    if (!(m_aryProcess[nIndex].Responding)
                        || System.IntPtr.Zero == m_aryProcess[nIndex].MainWindowHandle)
                    {
                        m_aryProcess[nIndex].Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// ソフトプロセス情報をシステムに登録する
        /// </summary>
        /// <param name="fullPathName">起動するソフトのフルパス</param>
        /// <param name="index">起動先プロセスの配列インデックス</param>
        private void LaunchSoft(string fullPathName, int index)
        {
            // A missing file does nothing and a Win32Exception from starting is swallowed; in both
            // cases the slot keeps its previous value.
            try
            {
                // ソフトが存在すれば
                if (File.Exists(fullPathName))
                {
                    var startInfo = new ProcessStartInfo(fullPathName);
                    // Starts the program in its own folder rather than in this application's
                    // working directory.
                    startInfo.WorkingDirectory = Path.GetDirectoryName(fullPathName);
                    m_aryProcess[index] = Process.Start(startInfo);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // 起動できなかったソフトは無視する
            }
        }

        /// <summary>
        /// ソフトプロセス情報を最小化する
        /// </summary>
        /// <param name="processSoft">最小化するソフトプロセス情報</param>
        private void MinimizeSoft(Process processSoft)
        {
            // 起動済みで終了していないプロセスで
            if (processSoft == null) return;
            // A process already gone is skipped so its stale window handle is never used.
            if (processSoft.HasExited) return;
            // アイドル状態になったら最小化する
            try
            {
                // Blocks the UI thread for up to APL.MAX_WAIT_IDLE; if the program is not idle by
                // then it is left as it is.
                if (processSoft.WaitForInputIdle(APL.MAX_WAIT_IDLE))
                {
                    ShowWindow(processSoft.MainWindowHandle, SW_MINIMIZE);
                }
            }
            catch (InvalidOperationException)
            {
                // ウィンドウを持たないソフトは無視する
            }
        }


        /// <summary>
        /// 複数アプリケーション起動アクション
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void buttonLaunch_Click(object sender, EventArgs e)
        {
            // チェックが付いたソフトがなければ起動不要
            int nIndex = 0;
            // A checked program is started only if its slot is empty or its process has exited, so
            // pressing Launch twice does not start duplicates.
            foreach (SoftItem editSoftItem in m_softList)
            {
                if (editSoftItem.launchFlag)
                {
                    if (m_aryProcess[nIndex] == null || m_aryProcess[nIndex].HasExited)
                    {
                        LaunchSoft(editSoftItem.fileName, nIndex);
                    }
                }
                // Advanced for every item, checked or not, so nIndex always equals the item's
                // position.
                nIndex++;
            }
        }

        /// <summary>
        /// 複数アプリケーション終了アクション
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            // プロセスの状態更新
            UpdateResponding();
            // The refresh above lets CloseMainWindow see windows created after the first query.
            foreach (Process editSoftProcess in m_aryProcess)
            {
                // 生存中プロセスを終了させる
                if (editSoftProcess != null && !(editSoftProcess.HasExited))
                {
                    // CloseMainWindow returns false when no close message could be sent, e.g. no
                    // main window; true only means it was sent, and the program may still ask or
                    // keep running.
                    if (!editSoftProcess.CloseMainWindow())
                    {
                        if (m_config.Kill)
                        {
                            // Forced termination happens only when the Kill setting is on and the
                            // polite close could not be sent.
                            editSoftProcess.Kill();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 複数アプリケーション全面表示アクション
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void buttonFront_Click(object sender, EventArgs e)
        {
            // プロセスの状態更新
            UpdateResponding();
            // Each live process is waited on in turn, so with several busy programs the waits add
            // up.
            foreach (Process editSoftProcess in m_aryProcess)
            {
                // 生存中プロセスを全面表示させる
                if (editSoftProcess != null && !(editSoftProcess.HasExited))
                {
                    // アイドル状態になるまで待つ
                    try
                    {
                        // The window is first restored to its normal state, since
                        // SetForegroundWindow alone would not un-minimize it.
                        if (editSoftProcess.WaitForInputIdle(APL.MAX_WAIT_IDLE))
                        {
                            // 実際のコントロールを強制的に表示
                            ShowWindow(editSoftProcess.MainWindowHandle, SW_NORMAL);
                            // コントロールをアクティブにする
                            SetForegroundWindow(editSoftProcess.MainWindowHandle);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // ウィンドウを持たないソフトは無視する
                    }
                }
            }
        }

        /// <summary>
        /// 複数アプリケーション最小化アクション
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void buttonMinimum_Click(object sender, EventArgs e)
        {
            // プロセスの状態更新
            UpdateResponding();
            // MinimizeSoft does the null and exit checks, so empty slots are passed straight in.
            foreach (Process editSoftProcess in m_aryProcess)
            {
                // 生存中プロセスを最小化する
                MinimizeSoft(editSoftProcess);
            }
        }

        /// <summary>
        /// システム強制終了
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void MenuExit_Click(object sender, EventArgs e)
        {
            // Raises FormClosing, which may still cancel the close when programs are running.
            Close();
        }

        /// <summary>
        /// ソフト管理操作
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void MenuSoftManage_Click(object sender, EventArgs e)
        {
            // Also bound to a click on the tray title item.
            FormSoftManage formSoftManage;
            if (0 >= m_softListMain.Count)
            {
                formSoftManage = new FormSoftManage();
            }
            else
            {
                // 編集用にソフト情報を複製
                List<SoftList> editSoftListMain = new List<SoftList>(m_softListMain.Count);
                // The dialog edits clones, so cancelling or answering No leaves m_softListMain
                // untouched.
                foreach (SoftList editSoftList in m_softListMain)
                {
                    editSoftListMain.Add(editSoftList.Clone());
                }
                formSoftManage = new FormSoftManage(editSoftListMain, m_config.TitleIndex);
            }
            // Matches the main window so the dialog is not hidden behind a topmost main window.
            formSoftManage.TopMost = TopMost;
            // Accepting the dialog and then answering No drops every edit made in it.
            if (DialogResult.OK == formSoftManage.ShowDialog())
            {
                // 変更してよいか確認し、はいなら反映
                if (DialogResult.Yes == CheckSoftListChanged("設定"))
                {
                    // The list is replaced and saved before RenewDispTitle rebuilds m_softList and
                    // resets m_aryProcess, which is what the confirmation warns about.
                    m_softListMain = formSoftManage.SoftList;
                    SaveSoftXmlFile(XML_SOFT_PATH);
                    // If the accepted list is empty, RenewDispTitle returns at once and the
                    // previous group, processes and menu items stay in use.
                    RenewDispTitle(formSoftManage.TitleIndex);
                }
            }
        }

        /// <summary>
        /// 環境設定操作
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void MenuConfig_Click(object sender, EventArgs e)
        {
            FormConfig formConfig = new FormConfig(m_config);
            formConfig.TopMost = TopMost;
            if (DialogResult.OK == formConfig.ShowDialog())
            {
                // GetConfig's object replaces the field outright.
                m_config = formConfig.GetConfig();
                TopMost = m_config.TopFront;
                // The title index is taken from what the combo box shows, so the saved selection
                // follows the screen; with no groups this stores -1.
                m_config.TitleIndex = comboTitle.SelectedIndex;
            }
        }

        /// <summary>
        /// ソフトのフォルダを開く操作
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void OpenDirectory_Click(object sender, EventArgs e)
        {
            // The sender is the "open location" sub-item; its OwnerItem is the program's menu
            // item, whose Tag holds the index.
            ToolStripMenuItem softMenuItem = (ToolStripMenuItem)sender;
            string openDirectory = Path.GetDirectoryName(m_softList.GetFileName((int)softMenuItem.OwnerItem.Tag));
            // The folder path is handed to Process.Start, which relies on the shell opening a
            // directory.
            Process.Start(openDirectory);
        }

        /// <summary>
        /// 個別アプリケーション起動アクション
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void SoftStripMenuItem_Click(object sender, EventArgs e)
        {
            // DropDownOpened checks the items of programs still running, so clicking one of those
            // does nothing.
            ToolStripMenuItem softMenuItem = (ToolStripMenuItem)sender;
            // チェック済みの場合はスルー
            if (softMenuItem.Checked == false)
            {
                int nIndex = (int)softMenuItem.Tag;
                // ソフトのファイル名を取得
                string fileName = m_softList.GetFileName(nIndex);
                // 起動
                LaunchSoft(fileName, nIndex);
            }
        }

        /// <summary>
        /// メインフォームのタイトルを更新する
        /// </summary>
        private void RenewDispTitle(int viewIndex)
        {
            // ソフトタイトルアイテムが無ければスルー
            if (0 >= m_softListMain.Count)
            {
                // With no groups the combo box, menus and current group are left untouched.
                return;
            }
            // ソフトタイトルコンボボックスの再構築
            comboTitle.Items.Clear();
            foreach (SoftList editSoftList in m_softListMain)
            {
                comboTitle.Items.Add(editSoftList.Title);
            }
            // Starting from the box width keeps the drop-down at least as wide as the box: with a
            // 158-pixel box and a longest title measuring 200 pixels, DropDownWidth becomes 200.
            int nMaxSoftListTitleWidth = comboTitle.Width;
            foreach (string editTitle in comboTitle.Items)
            {
                nMaxSoftListTitleWidth
                    = Math.Max(nMaxSoftListTitleWidth,
                        TextRenderer.MeasureText(editTitle, comboTitle.Font).Width);
            }
            comboTitle.DropDownWidth = nMaxSoftListTitleWidth;
            // ソフトタイトルのインデックスが範囲内なら選択状態を再現
            if ((0 <= viewIndex) && (viewIndex < comboTitle.Items.Count))
            {
                comboTitle.SelectedIndex = viewIndex;
            }
            else
            {
                comboTitle.SelectedIndex = 0;
            }
            // Stored back so the settings saved on close match the group actually shown.
            m_config.TitleIndex = comboTitle.SelectedIndex;
            // 選択したソフトタイトルの、ソフトリスト
            m_softList = m_softListMain[m_config.TitleIndex];
            // プロセスの状態書き換え
            m_aryProcess = new Process[m_softList.Count];
            // ソフトメニューを生成する
            EntrySoftStripMenuItem();
            // タスクトレイのメニューにタイトルを設定
            CMenuTitle.Text = m_softList.Title;
        }

        /// <summary>
        /// メインウィンドウが最小化した場合にタスクトレイに格納
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            // Fires on every size change; only a change to the minimized state acts.
            if (FormWindowState.Minimized == WindowState)
            {
                // Without the tray option a minimized window just stays on the taskbar. A window
                // already in the tray is left there, as it is shown again still minimized.
                if (m_config.TaskTray && !notifyIcon.Visible)
                {
                    // The form is hidden before the icon appears, so the window never shows on the
                    // taskbar and in the tray together.
                    Visible = false;
                    notifyIcon.Visible = true;
                    // Each item is taken out of the main Soft menu before it is added to the tray
                    // title menu: Mono's Add leaves it in the menu that held it.
                    foreach (ToolStripMenuItem menuItem in m_arySoftMenuItem)
                    {
                        SoftStripMenuItem.DropDownItems.Remove(menuItem);
                        CMenuTitle.DropDownItems.Add(menuItem);
                    }
                }
            }
        }

        /// <summary>
        /// 全てのアプリケーションが終了したかどうか確認する
        /// </summary>
        /// <returns>終了していたらtrue,起動中が存在すればfalse</returns>
        private bool IsAllSoftExited()
        {
            // Only processes of the current group are checked; an empty array counts as all
            // exited.
            foreach (Process editSoftProcess in m_aryProcess)
            {
                if (editSoftProcess != null && !(editSoftProcess.HasExited))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// システムを終了する前の動作
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">クローズイベントｵﾌﾞｼﾞｪｸﾄ</param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stays true unless the user cancels, and controls whether the tray icon is removed
            // and settings saved.
            bool bFinalProc = true;
            // 起動中のアプリケーションが存在する場合はメッセージ表示
            if (!IsAllSoftExited())
            {
                DialogResult dr = MessageBox.Show("まだ起動中のソフトがあります。終了してよろしいですか？", "まとめて起動",
                              MessageBoxButtons.YesNo);
                if (DialogResult.No == dr)
                {
                    // Cancelling keeps the form open and skips the save below.
                    e.Cancel = true;
                    bFinalProc = false;
                }
            }
            // Settings are saved on every close that goes ahead; the group file is not written
            // here.
            if (bFinalProc)
            {
                // タスクトレイ表示を終了
                notifyIcon.Visible = false;

                // 設定情報をXMLに保存
                SaveConfigXmlFile(XML_CONFIG_PATH);
            }
        }

        /// <summary>
        /// メインウィンドウをタスクトレイから表示
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Reverses FormMain_Resize: window shown, icon hidden, program items moved back to the
            // main Soft menu.
            Visible = true;
            notifyIcon.Visible = false;
            foreach (ToolStripMenuItem menuItem in m_arySoftMenuItem)
            {
                CMenuTitle.DropDownItems.Remove(menuItem);
                SoftStripMenuItem.DropDownItems.Add(menuItem);
            }
            // Restores the state left minimized when the form went to the tray, then brings the
            // form to the front.
            WindowState = FormWindowState.Normal;
            Activate();
        }

        /// <summary>
        /// ソフトのメニュー項目を設定し、状態を反映する
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">未使用</param>
        private void SoftStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Shared by the main Soft menu and the tray title menu; runs each time one opens, so
            // the check marks reflect processes at that moment.
            for (int nIndex = 0; nIndex < m_softList.Count; nIndex++)
            {
                if (m_aryProcess[nIndex] == null || m_aryProcess[nIndex].HasExited)
                {
                    m_arySoftMenuItem[nIndex].Checked = false;
                }
                else
                {
                    m_arySoftMenuItem[nIndex].Checked = true;
                }
            }
        }

        /// <summary>
        /// 起動時起動
        /// </summary>
        private void StartUpLaunch()
        {
            // Runs from Load, before the window is first shown.
            if (!m_config.StartUpLaunch)
            {
                return;
            }
            int nIndex = 0;
            foreach (SoftItem editSoftItem in m_softList)
            {
                if (editSoftItem.launchFlag)
                {
                    if (m_aryProcess[nIndex] == null || m_aryProcess[nIndex].HasExited)
                    {
                        // Same skip rule as buttonLaunch_Click: a program whose slot holds a live
                        // process is not started again.
                        LaunchSoft(editSoftItem.fileName, nIndex);
                        // 最小化設定オンなら起動と同時に最小化する
                        if (m_config.StartUpLaunchMin)
                        {
                            // Runs right after each launch, so startup can wait up to
                            // APL.MAX_WAIT_IDLE per program before the form appears.
                            MinimizeSoft(m_aryProcess[nIndex]);
                        }
                    }
                }
                nIndex++;
            }
        }

        /// <summary>
        /// 初期ロード時の動作
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // m_softList is already set by the constructor, so the startup launch uses the saved
            // group.
            StartUpLaunch();
        }

        /// <summary>
        /// 初期表示時の動作
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Starting in the tray only takes effect when the tray option itself is on, since
            // minimizing would otherwise leave the window on the taskbar.
            if (m_config.TaskTray)
            {
                // 起動時タスクトレイ起動
                if (m_config.StartUpTray)
                {
                    // Setting Minimized raises Resize, and FormMain_Resize then hides the form into
                    // the tray because TaskTray is on. It is posted to run once the window is on
                    // the screen, as Mono maps the window normal after Shown.
                    BeginInvoke(new MethodInvoker(delegate { WindowState = FormWindowState.Minimized; }));
                }
            }
        }

        /// <summary>
        /// ソフト管理タイトルが操作された際の動作
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void comboTitle_SelectedIndexCommitted(object sender, EventArgs e)
        {
            // インデックスによる選択状態確認
            if (0 > comboTitle.SelectedIndex ||
                m_softListMain.Count <= comboTitle.SelectedIndex)
            {
                // Ignores the -1 of an empty selection and any index past the group list.
                return;
            }

            // 変更してよいか確認し、いいえならキャンセル
            if (DialogResult.Yes == CheckSoftListChanged("動作するソフト情報"))
            {
                // Rebuilding resets m_aryProcess, so programs from the previous group can no
                // longer be closed, raised or minimized from here.
                RenewDispTitle(comboTitle.SelectedIndex);
            }
            else
            {
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so this
                // revert does not re-enter the handler.
                comboTitle.SelectedIndex = m_config.TitleIndex;
            }
        }

        /// <summary>
        /// ソフト情報を切り替える場合の確認
        /// </summary>
        /// <param name="editKind">編集要素</param>
        /// <returns>ダイアログ応答結果</returns>
        private DialogResult CheckSoftListChanged(string editKind)
        {
            // Yes by default, so callers go ahead without a prompt when nothing is running.
            DialogResult result = DialogResult.Yes;
            // 起動中のアプリケーションが存在する場合はメッセージ表示
            if (!IsAllSoftExited())
            {
                result =
                    MessageBox.Show(editKind + "を変更すると、現在起動中のソフトに対して\n" +
                                "終了/前面表示/最小化の操作ができなくなります。\n\n" +
                                "それでも設定変更してよろしいですか？", "まとめて起動",
                                MessageBoxButtons.YesNo);
            }
            return result;
        }

        /// <summary>
        /// フォームデザイナからコードを変更しないで下さい
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.ConfigStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSoftManage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.SoftStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboTitle = new System.Windows.Forms.ComboBox();
            this.buttonLaunch = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonFront = new System.Windows.Forms.Button();
            this.buttonMinimum = new System.Windows.Forms.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuTaskTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMenuTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CMenuLaunch = new System.Windows.Forms.ToolStripMenuItem();
            this.CMenuSoftExit = new System.Windows.Forms.ToolStripMenuItem();
            this.CMenuFront = new System.Windows.Forms.ToolStripMenuItem();
            this.CMenuMinimum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.CMenuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.CMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.contextMenuTaskTray.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConfigStripMenuItem,
            this.SoftStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(182, 26);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            //
            // ConfigStripMenuItem
            //
            this.ConfigStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSoftManage,
            this.toolStripSeparator2,
            this.MenuConfig,
            this.toolStripSeparator1,
            this.MenuExit});
            this.ConfigStripMenuItem.Name = "ConfigStripMenuItem";
            this.ConfigStripMenuItem.Size = new System.Drawing.Size(62, 22);
            this.ConfigStripMenuItem.Text = "設定(&C)";
            //
            // MenuSoftManage
            //
            this.MenuSoftManage.Name = "MenuSoftManage";
            this.MenuSoftManage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.MenuSoftManage.Size = new System.Drawing.Size(185, 22);
            this.MenuSoftManage.Text = "ソフト管理";
            this.MenuSoftManage.Click += new System.EventHandler(this.MenuSoftManage_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
            //
            // MenuConfig
            //
            this.MenuConfig.Name = "MenuConfig";
            this.MenuConfig.Size = new System.Drawing.Size(185, 22);
            this.MenuConfig.Text = "環境設定(&S)";
            this.MenuConfig.Click += new System.EventHandler(this.MenuConfig_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(182, 6);
            //
            // MenuExit
            //
            this.MenuExit.Name = "MenuExit";
            this.MenuExit.Size = new System.Drawing.Size(185, 22);
            this.MenuExit.Text = "終了(&X)";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            //
            // SoftStripMenuItem
            //
            this.SoftStripMenuItem.Name = "SoftStripMenuItem";
            this.SoftStripMenuItem.Size = new System.Drawing.Size(74, 22);
            this.SoftStripMenuItem.Text = "ソフト(&S)";
            this.SoftStripMenuItem.DropDownOpened += new System.EventHandler(this.SoftStripMenuItem_DropDownOpened);
            //
            // comboTitle
            //
            this.comboTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTitle.FormattingEnabled = true;
            this.comboTitle.Location = new System.Drawing.Point(12, 29);
            this.comboTitle.Name = "comboTitle";
            this.comboTitle.Size = new System.Drawing.Size(158, 20);
            this.comboTitle.TabIndex = 1;
            this.comboTitle.SelectionChangeCommitted += new System.EventHandler(this.comboTitle_SelectedIndexCommitted);
            //
            // buttonLaunch
            //
            this.buttonLaunch.Location = new System.Drawing.Point(13, 56);
            this.buttonLaunch.Name = "buttonLaunch";
            this.buttonLaunch.Size = new System.Drawing.Size(75, 23);
            this.buttonLaunch.TabIndex = 2;
            this.buttonLaunch.Text = "起動";
            this.buttonLaunch.UseVisualStyleBackColor = true;
            this.buttonLaunch.Click += new System.EventHandler(this.buttonLaunch_Click);
            //
            // buttonExit
            //
            this.buttonExit.Location = new System.Drawing.Point(94, 56);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "終了";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            //
            // buttonFront
            //
            this.buttonFront.Location = new System.Drawing.Point(13, 85);
            this.buttonFront.Name = "buttonFront";
            this.buttonFront.Size = new System.Drawing.Size(75, 23);
            this.buttonFront.TabIndex = 4;
            this.buttonFront.Text = "前面表示";
            this.buttonFront.UseVisualStyleBackColor = true;
            this.buttonFront.Click += new System.EventHandler(this.buttonFront_Click);
            //
            // buttonMinimum
            //
            this.buttonMinimum.Location = new System.Drawing.Point(94, 85);
            this.buttonMinimum.Name = "buttonMinimum";
            this.buttonMinimum.Size = new System.Drawing.Size(75, 23);
            this.buttonMinimum.TabIndex = 5;
            this.buttonMinimum.Text = "最小化";
            this.buttonMinimum.UseVisualStyleBackColor = true;
            this.buttonMinimum.Click += new System.EventHandler(this.buttonMinimum_Click);
            //
            // notifyIcon
            //
            this.notifyIcon.ContextMenuStrip = this.contextMenuTaskTray;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "まとめて起動";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            //
            // contextMenuTaskTray
            //
            this.contextMenuTaskTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CMenuTitle,
            this.toolStripSeparator3,
            this.CMenuLaunch,
            this.CMenuSoftExit,
            this.CMenuFront,
            this.CMenuMinimum,
            this.toolStripSeparator4,
            this.CMenuConfig,
            this.toolStripSeparator5,
            this.CMenuExit});
            this.contextMenuTaskTray.Name = "contextMenuStrip";
            this.contextMenuTaskTray.Size = new System.Drawing.Size(185, 198);
            //
            // CMenuTitle
            //
            this.CMenuTitle.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold);
            this.CMenuTitle.Name = "CMenuTitle";
            this.CMenuTitle.Size = new System.Drawing.Size(184, 22);
            this.CMenuTitle.DropDownOpened += new System.EventHandler(this.SoftStripMenuItem_DropDownOpened);
            this.CMenuTitle.Click += new System.EventHandler(this.MenuSoftManage_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            //
            // CMenuLaunch
            //
            this.CMenuLaunch.Name = "CMenuLaunch";
            this.CMenuLaunch.Size = new System.Drawing.Size(184, 22);
            this.CMenuLaunch.Text = "起動(&Q)";
            this.CMenuLaunch.Click += new System.EventHandler(this.buttonLaunch_Click);
            //
            // CMenuSoftExit
            //
            this.CMenuSoftExit.Name = "CMenuSoftExit";
            this.CMenuSoftExit.Size = new System.Drawing.Size(184, 22);
            this.CMenuSoftExit.Text = "終了";
            this.CMenuSoftExit.Click += new System.EventHandler(this.buttonExit_Click);
            //
            // CMenuFront
            //
            this.CMenuFront.Name = "CMenuFront";
            this.CMenuFront.Size = new System.Drawing.Size(184, 22);
            this.CMenuFront.Text = "前面表示(&W)";
            this.CMenuFront.Click += new System.EventHandler(this.buttonFront_Click);
            //
            // CMenuMinimum
            //
            this.CMenuMinimum.Name = "CMenuMinimum";
            this.CMenuMinimum.Size = new System.Drawing.Size(184, 22);
            this.CMenuMinimum.Text = "最小化(&E)";
            this.CMenuMinimum.Click += new System.EventHandler(this.buttonMinimum_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(181, 6);
            //
            // CMenuConfig
            //
            this.CMenuConfig.Name = "CMenuConfig";
            this.CMenuConfig.Size = new System.Drawing.Size(184, 22);
            this.CMenuConfig.Text = "環境設定(&S)";
            this.CMenuConfig.Click += new System.EventHandler(this.MenuConfig_Click);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(181, 6);
            //
            // CMenuExit
            //
            this.CMenuExit.Name = "CMenuExit";
            this.CMenuExit.Size = new System.Drawing.Size(184, 22);
            this.CMenuExit.Text = "まとめて起動を終了";
            this.CMenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            //
            // FormMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(182, 118);
            this.Controls.Add(this.buttonMinimum);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonFront);
            this.Controls.Add(this.buttonLaunch);
            this.Controls.Add(this.comboTitle);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "まとめて起動";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuTaskTray.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
