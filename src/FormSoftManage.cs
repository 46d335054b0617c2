/*
 * Provides a modal dialog for editing titled groups of program paths, each path carrying a launch
 * flag. The combo box picks the current group. Its SelectedIndexChanged handler binds m_softList
 * to that group and rebuilds the checked list from it. Every other handler then edits m_softList
 * and the list box together, so that row i always matches item i. The second constructor keeps the
 * caller's list by reference, so all edits land in that list, and SoftList and TitleIndex report
 * the result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AllLaunch
{
public class FormSoftManage : Form
{
    /// <summary>
    /// Returns the same list object the form edits, not a copy.
    /// </summary>
    public List<SoftList> SoftList { get { return m_softListMain; } }
    public int TitleIndex { get { return m_titleSelectedIndex; } }

    public const int MAX_TITLE_LENGTH = 28;

    private List<SoftList> m_softListMain;
    private SoftList m_softList;

    private int m_titleSelectedIndex;
    /// <summary>
    /// Caches the row under the mouse so the tooltip is reset only when the pointer moves to
    /// another row; -1 means no row.
    /// </summary>
    private int m_indexFromPoint = -1;

    private IContainer components;
    private CheckedListBox checkedList;
    private ComboBox comboTitle;
    private Button buttonOK;
    private Button buttonCancel;
    private ToolTip toolTip;
    private GroupBox groupBox1;
    private Button buttonDeleteSoft;
    private Button buttonEntrySoft;
    private GroupBox groupBox2;
    private Button buttonRemoveTitle;
    private Button buttonAddTitle;

    // Constructor.
    public FormSoftManage()
    {
        InitializeComponent();
        m_softListMain = new List<SoftList>(APL.MAX_TITLE_NUM);
        m_softListMain.Add(new SoftList());

        comboTitle.Items.Add("");
        // Setting SelectedIndex raises SelectedIndexChanged, which binds m_softList; every later
        // handler needs it to be non-null.
        comboTitle.SelectedIndex = 0;
        UpdateButtonEnabled();
    }
    // Constructor.
    public FormSoftManage(List<SoftList> inSoftList, int titleIndex)
    {
        InitializeComponent();
        m_softListMain = inSoftList;

        // An empty list still gets one blank group and combo entry so SelectedIndex can be set
        // and the SelectedIndexChanged handler binds m_softList; without them m_softList stays
        // null and every handler would fail.
        if (0 < m_softListMain.Count)
        {
            foreach (SoftList sl in m_softListMain)
            {
                comboTitle.Items.Add(sl.Title);
            }
            // A titleIndex past the end falls back to the first group; for example, with 2 groups
            // and titleIndex 5, group 0 is shown.
            if (m_softListMain.Count > titleIndex) { comboTitle.SelectedIndex = titleIndex; }
            else { comboTitle.SelectedIndex = 0; }
        }
        else
        {
            m_softListMain.Add(new SoftList());
            comboTitle.Items.Add("");
            comboTitle.SelectedIndex = 0;
        }
        UpdateButtonEnabled();
    }

    // 上部ボタンの状態更新
    private void UpdateButtonEnabled()
    {
        // Adding is allowed while the current group has fewer than APL.MAX_LIST_NUM entries;
        // SoftList.Add itself enforces no limit.
        buttonEntrySoft.Enabled = (APL.MAX_LIST_NUM > checkedList.Items.Count);
        buttonDeleteSoft.Enabled = (0 < checkedList.Items.Count);
    }

    // 登録
    private void buttonEntrySoft_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlg = new OpenFileDialog();
        if (DialogResult.OK == dlg.ShowDialog())
        {
            // The model and the list box grow in the same order, which keeps their indexes
            // aligned; new entries start checked.
            m_softList.Add(true, dlg.FileName);
            checkedList.Items.Add(Path.GetFileName(dlg.FileName), true);
        }
        dlg.Dispose();
        UpdateButtonEnabled();
    }
    // 削除
    private void buttonDeleteSoft_Click(object sender, EventArgs e)
    {
        int i = checkedList.SelectedIndex;
        if (0 <= i)
        {
            // After removal the selection moves to the row that took the removed one's place, or
            // else to the previous row; for example, deleting row 2 of 3 selects row 1, and
            // deleting the only row leaves no selection.
            m_softList.Remove(i);
            checkedList.Items.RemoveAt(i);

            if (i < checkedList.Items.Count)
            {
                checkedList.SelectedIndex = i;
            }
            else if (0 < i)
            {
                checkedList.SelectedIndex = i - 1;
            }
        }
        else
        {
            MessageBox.Show("削除するソフトを左のリストから選択してください", "まとめて起動", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        UpdateButtonEnabled();
    }

    // タイトルが変更された
    private void comboTitle_Validated(object sender, EventArgs e)
    {
        // DropDown is also wired to this handler, so text typed into the combo is stored as the
        // current group's title before the list opens.
        if (m_softList.Title != comboTitle.Text)
        {
            m_softList.Title = comboTitle.Text;
            comboTitle.Items[m_titleSelectedIndex] = m_softList.Title;
        }
    }

    // ソフトリストのアイテムの起動フラグが変更された
    private void checkedList_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        // Indeterminate falls to default and changes nothing; e.Index addresses the same entry in
        // m_softList because the rows stay aligned.
        switch (e.NewValue)
        {
            default: break;
            case CheckState.Checked:
                m_softList.SetLaunchFlag(e.Index, true);
                break;
            case CheckState.Unchecked:
                m_softList.SetLaunchFlag(e.Index, false);
                break;
        }
    }

    // CheckedList にカーソル移動したときのツールチップ
    private void checkedList_MouseMove(object sender, MouseEventArgs e)
    {
        // Off any row, IndexFromPoint gives -1, and GetFileName then returns "", which shows an
        // empty tooltip.
        int index = checkedList.IndexFromPoint(e.X, e.Y);
        if (m_indexFromPoint != index)
        {
            m_indexFromPoint = index;
            toolTip.SetToolTip(checkedList, m_softList.GetFileName(index));
        }
    }

    // "追加"
    private void buttonAddTitle_Click(object sender, EventArgs e)
    {
        m_softListMain.Add(new SoftList());
        comboTitle.Items.Add("");
        // Selecting the new last entry runs SelectedIndexChanged, which binds the blank group and
        // clears the checked list.
        comboTitle.SelectedIndex = comboTitle.Items.Count - 1;
    }

    // タイトル[追加][削除]
    private void comboTitle_SelectedIndexChanged(object sender, EventArgs e)
    {
        // With no selection (-1), m_titleSelectedIndex and m_softList keep the last group that was
        // bound.
        if (0 > comboTitle.SelectedIndex) { return; }

        m_titleSelectedIndex = comboTitle.SelectedIndex;

        buttonAddTitle.Enabled = (APL.MAX_TITLE_NUM > comboTitle.Items.Count);
        // Remove is enabled only when more than one group exists, so the UI cannot remove the last
        // group.
        buttonRemoveTitle.Enabled = (1 < comboTitle.Items.Count);

        m_softList = m_softListMain[m_titleSelectedIndex];

        checkedList.Items.Clear();
        foreach (SoftItem item in m_softList)
        {
            checkedList.Items.Add(Path.GetFileName(item.fileName), item.launchFlag);
        }
        UpdateButtonEnabled();
    }

    // "削除"
    private void buttonRemoveTitle_Click(object sender, EventArgs e)
    {
        DialogResult ret = MessageBox.Show("現在表示されている管理ソフト情報を削除しますが、よろしいですか？", "削除の確認",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        if (DialogResult.No == ret) { return; }

        // The group and its combo entry are removed at the same index. Selection then falls to the
        // same index or the one before it; for example, removing index 2 of 3 selects index 1,
        // which rebinds m_softList.
        m_softListMain.RemoveAt(m_titleSelectedIndex);
        comboTitle.Items.RemoveAt(m_titleSelectedIndex);

        if (m_titleSelectedIndex < comboTitle.Items.Count)
        {
            comboTitle.SelectedIndex = m_titleSelectedIndex;
        }
        else if (0 < m_titleSelectedIndex)
        {
            comboTitle.SelectedIndex = m_titleSelectedIndex - 1;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// MaxLength limits typed titles to MAX_TITLE_LENGTH characters, and the DialogResult values on
    /// OK and Cancel close the dialog when it is shown modally.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.checkedList = new CheckedListBox();
        this.comboTitle = new ComboBox();
        this.buttonOK = new Button();
        this.buttonCancel = new Button();
        this.toolTip = new ToolTip(this.components);
        this.groupBox1 = new GroupBox();
        this.buttonDeleteSoft = new Button();
        this.buttonEntrySoft = new Button();
        this.groupBox2 = new GroupBox();
        this.buttonRemoveTitle = new Button();
        this.buttonAddTitle = new Button();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.SuspendLayout();
        // 
        // checkedList
        // 
        this.checkedList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        this.checkedList.HorizontalScrollbar = true;
        this.checkedList.Location = new Point(12, 39);
        this.checkedList.Name = "checkedList";
        this.checkedList.Size = new Size(153, 214);
        this.checkedList.TabIndex = 3;
        this.checkedList.ItemCheck += new ItemCheckEventHandler(this.checkedList_ItemCheck);
        this.checkedList.MouseMove += new MouseEventHandler(this.checkedList_MouseMove);
        // 
        // comboTitle
        // 
        this.comboTitle.FormattingEnabled = true;
        this.comboTitle.Location = new Point(13, 13);
        this.comboTitle.MaxLength = MAX_TITLE_LENGTH;
        this.comboTitle.Name = "comboTitle";
        this.comboTitle.Size = new Size(152, 20);
        this.comboTitle.TabIndex = 2;
        this.comboTitle.SelectedIndexChanged += new EventHandler(this.comboTitle_SelectedIndexChanged);
        this.comboTitle.Validated += new EventHandler(this.comboTitle_Validated);
        this.comboTitle.DropDown += new EventHandler(this.comboTitle_Validated);
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonOK.DialogResult = DialogResult.OK;
        this.buttonOK.Location = new Point(196, 202);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new Size(75, 23);
        this.buttonOK.TabIndex = 0;
        this.buttonOK.Text = "OK";
        this.buttonOK.UseVisualStyleBackColor = true;
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonCancel.DialogResult = DialogResult.Cancel;
        this.buttonCancel.Location = new Point(196, 231);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new Size(75, 23);
        this.buttonCancel.TabIndex = 1;
        this.buttonCancel.Text = "キャンセル";
        this.buttonCancel.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.buttonDeleteSoft);
        this.groupBox1.Controls.Add(this.buttonEntrySoft);
        this.groupBox1.Location = new Point(181, 13);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new Size(103, 84);
        this.groupBox1.TabIndex = 4;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "ソフト単体";
        // 
        // buttonDeleteSoft
        // 
        this.buttonDeleteSoft.Location = new Point(14, 50);
        this.buttonDeleteSoft.Name = "buttonDeleteSoft";
        this.buttonDeleteSoft.Size = new Size(75, 23);
        this.buttonDeleteSoft.TabIndex = 5;
        this.buttonDeleteSoft.Text = "削除";
        this.buttonDeleteSoft.UseVisualStyleBackColor = true;
        this.buttonDeleteSoft.Click += new EventHandler(this.buttonDeleteSoft_Click);
        // 
        // buttonEntrySoft
        // 
        this.buttonEntrySoft.Location = new Point(14, 21);
        this.buttonEntrySoft.Name = "buttonEntrySoft";
        this.buttonEntrySoft.Size = new Size(75, 23);
        this.buttonEntrySoft.TabIndex = 4;
        this.buttonEntrySoft.Text = "登録";
        this.buttonEntrySoft.UseVisualStyleBackColor = true;
        this.buttonEntrySoft.Click += new EventHandler(this.buttonEntrySoft_Click);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.buttonRemoveTitle);
        this.groupBox2.Controls.Add(this.buttonAddTitle);
        this.groupBox2.Location = new Point(182, 103);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new Size(103, 84);
        this.groupBox2.TabIndex = 5;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "管理ソフト情報";
        // 
        // buttonRemoveTitle
        // 
        this.buttonRemoveTitle.BackColor = Color.Turquoise;
        this.buttonRemoveTitle.Location = new Point(14, 50);
        this.buttonRemoveTitle.Name = "buttonRemoveTitle";
        this.buttonRemoveTitle.Size = new Size(75, 23);
        this.buttonRemoveTitle.TabIndex = 5;
        this.buttonRemoveTitle.Text = "削除";
        this.buttonRemoveTitle.UseVisualStyleBackColor = false;
        this.buttonRemoveTitle.Click += new EventHandler(this.buttonRemoveTitle_Click);
        // 
        // buttonAddTitle
        // 
        this.buttonAddTitle.BackColor = Color.DarkOrange;
        this.buttonAddTitle.Location = new Point(14, 21);
        this.buttonAddTitle.Name = "buttonAddTitle";
        this.buttonAddTitle.Size = new Size(75, 23);
        this.buttonAddTitle.TabIndex = 4;
        this.buttonAddTitle.Text = "追加";
        this.buttonAddTitle.UseVisualStyleBackColor = false;
        this.buttonAddTitle.Click += new EventHandler(this.buttonAddTitle_Click);
        // 
        // FormSoftManage
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(297, 265);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.comboTitle);
        this.Controls.Add(this.checkedList);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormSoftManage";
        this.Text = "ソフト管理";
        this.groupBox1.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
}
