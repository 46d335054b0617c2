namespace AllLaunch
{
    partial class FormConfig
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabCtrlConfig = new System.Windows.Forms.TabControl();
            this.tabPageBasic = new System.Windows.Forms.TabPage();
            this.checkStartUpLaunchMin = new System.Windows.Forms.CheckBox();
            this.checkStartUpTray = new System.Windows.Forms.CheckBox();
            this.checkKill = new System.Windows.Forms.CheckBox();
            this.checkStartUpLaunch = new System.Windows.Forms.CheckBox();
            this.checkTaskTray = new System.Windows.Forms.CheckBox();
            this.checkTopFront = new System.Windows.Forms.CheckBox();
            this.tabVersionInfo = new System.Windows.Forms.TabPage();
            this.linkManual = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.linkVector = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabCtrlConfig.SuspendLayout();
            this.tabPageBasic.SuspendLayout();
            this.tabVersionInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCtrlConfig
            // 
            this.tabCtrlConfig.Controls.Add(this.tabPageBasic);
            this.tabCtrlConfig.Controls.Add(this.tabVersionInfo);
            this.tabCtrlConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabCtrlConfig.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlConfig.Name = "tabCtrlConfig";
            this.tabCtrlConfig.SelectedIndex = 0;
            this.tabCtrlConfig.Size = new System.Drawing.Size(224, 195);
            this.tabCtrlConfig.TabIndex = 0;
            // 
            // tabPageBasic
            // 
            this.tabPageBasic.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageBasic.Controls.Add(this.checkStartUpLaunchMin);
            this.tabPageBasic.Controls.Add(this.checkStartUpTray);
            this.tabPageBasic.Controls.Add(this.checkKill);
            this.tabPageBasic.Controls.Add(this.checkStartUpLaunch);
            this.tabPageBasic.Controls.Add(this.checkTaskTray);
            this.tabPageBasic.Controls.Add(this.checkTopFront);
            this.tabPageBasic.Location = new System.Drawing.Point(4, 22);
            this.tabPageBasic.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageBasic.Name = "tabPageBasic";
            this.tabPageBasic.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBasic.Size = new System.Drawing.Size(216, 169);
            this.tabPageBasic.TabIndex = 0;
            this.tabPageBasic.Text = "基本";
            // 
            // checkStartUpLaunchMin
            // 
            this.checkStartUpLaunchMin.AutoSize = true;
            this.checkStartUpLaunchMin.Enabled = false;
            this.checkStartUpLaunchMin.Location = new System.Drawing.Point(21, 113);
            this.checkStartUpLaunchMin.Name = "checkStartUpLaunchMin";
            this.checkStartUpLaunchMin.Size = new System.Drawing.Size(162, 16);
            this.checkStartUpLaunchMin.TabIndex = 4;
            this.checkStartUpLaunchMin.Text = "さらにソフトを一斉最小化する";
            this.checkStartUpLaunchMin.UseVisualStyleBackColor = true;
            // 
            // checkStartUpTray
            // 
            this.checkStartUpTray.AutoSize = true;
            this.checkStartUpTray.Enabled = false;
            this.checkStartUpTray.Location = new System.Drawing.Point(21, 59);
            this.checkStartUpTray.Name = "checkStartUpTray";
            this.checkStartUpTray.Size = new System.Drawing.Size(168, 16);
            this.checkStartUpTray.TabIndex = 2;
            this.checkStartUpTray.Text = "本体起動時にタスクトレイ常駐";
            this.checkStartUpTray.UseVisualStyleBackColor = true;
            // 
            // checkKill
            // 
            this.checkKill.AutoSize = true;
            this.checkKill.Location = new System.Drawing.Point(6, 145);
            this.checkKill.Name = "checkKill";
            this.checkKill.Size = new System.Drawing.Size(183, 16);
            this.checkKill.TabIndex = 5;
            this.checkKill.Text = "ソフトの強制終了を有効にする(&K)";
            this.checkKill.UseVisualStyleBackColor = true;
            // 
            // checkStartUpLaunch
            // 
            this.checkStartUpLaunch.AutoSize = true;
            this.checkStartUpLaunch.Location = new System.Drawing.Point(6, 91);
            this.checkStartUpLaunch.Name = "checkStartUpLaunch";
            this.checkStartUpLaunch.Size = new System.Drawing.Size(209, 16);
            this.checkStartUpLaunch.TabIndex = 3;
            this.checkStartUpLaunch.Text = "本体起動時にソフトを一斉起動する(&S)";
            this.checkStartUpLaunch.UseVisualStyleBackColor = true;
            this.checkStartUpLaunch.CheckedChanged += new System.EventHandler(this.checkStartUpLaunch_CheckedChanged);
            // 
            // checkTaskTray
            // 
            this.checkTaskTray.AutoSize = true;
            this.checkTaskTray.Location = new System.Drawing.Point(6, 37);
            this.checkTaskTray.Name = "checkTaskTray";
            this.checkTaskTray.Size = new System.Drawing.Size(195, 16);
            this.checkTaskTray.TabIndex = 1;
            this.checkTaskTray.Text = "本体最小化時にタスクトレイ常駐(&T)";
            this.checkTaskTray.UseVisualStyleBackColor = true;
            this.checkTaskTray.CheckedChanged += new System.EventHandler(this.checkTaskTray_CheckedChanged);
            // 
            // checkTopFront
            // 
            this.checkTopFront.AutoSize = true;
            this.checkTopFront.Location = new System.Drawing.Point(6, 6);
            this.checkTopFront.Name = "checkTopFront";
            this.checkTopFront.Size = new System.Drawing.Size(176, 16);
            this.checkTopFront.TabIndex = 0;
            this.checkTopFront.Text = "本体画面を常に手前で表示(&A)";
            this.checkTopFront.UseVisualStyleBackColor = true;
            // 
            // tabVersionInfo
            // 
            this.tabVersionInfo.Controls.Add(this.linkManual);
            this.tabVersionInfo.Controls.Add(this.label3);
            this.tabVersionInfo.Controls.Add(this.linkVector);
            this.tabVersionInfo.Controls.Add(this.label2);
            this.tabVersionInfo.Controls.Add(this.label1);
            this.tabVersionInfo.Controls.Add(this.pictureBox1);
            this.tabVersionInfo.Location = new System.Drawing.Point(4, 22);
            this.tabVersionInfo.Name = "tabVersionInfo";
            this.tabVersionInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabVersionInfo.Size = new System.Drawing.Size(216, 169);
            this.tabVersionInfo.TabIndex = 1;
            this.tabVersionInfo.Text = "バージョン";
            // 
            // linkManual
            // 
            this.linkManual.AutoSize = true;
            this.linkManual.Location = new System.Drawing.Point(7, 130);
            this.linkManual.Name = "linkManual";
            this.linkManual.Size = new System.Drawing.Size(92, 12);
            this.linkManual.TabIndex = 8;
            this.linkManual.TabStop = true;
            this.linkManual.Text = "取扱説明書を開く";
            this.linkManual.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkManual_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "↑最新バージョンなどを確認できます";
            // 
            // linkVector
            // 
            this.linkVector.AutoSize = true;
            this.linkVector.Location = new System.Drawing.Point(8, 91);
            this.linkVector.Name = "linkVector";
            this.linkVector.Size = new System.Drawing.Size(169, 12);
            this.linkVector.TabIndex = 6;
            this.linkVector.TabStop = true;
            this.linkVector.Text = "まとめて起動の詳細情報（Vector）";
            this.linkVector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkVector_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(45, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "copyright (c) 2015 ミドリ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(45, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "まとめて起動　Ver2.1.0";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AllLaunch.Properties.Resources.AllLaunch;
            this.pictureBox1.Location = new System.Drawing.Point(7, 36);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(137, 201);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(56, 201);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 232);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.tabCtrlConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.Text = "環境設定";
            this.tabCtrlConfig.ResumeLayout(false);
            this.tabPageBasic.ResumeLayout(false);
            this.tabPageBasic.PerformLayout();
            this.tabVersionInfo.ResumeLayout(false);
            this.tabVersionInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tabCtrlConfig;
        private System.Windows.Forms.TabPage tabPageBasic;
        private System.Windows.Forms.CheckBox checkStartUpLaunchMin;
        private System.Windows.Forms.CheckBox checkStartUpTray;
        private System.Windows.Forms.CheckBox checkKill;
        private System.Windows.Forms.CheckBox checkStartUpLaunch;
        private System.Windows.Forms.CheckBox checkTaskTray;
        private System.Windows.Forms.CheckBox checkTopFront;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TabPage tabVersionInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkVector;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkManual;
    }
}
