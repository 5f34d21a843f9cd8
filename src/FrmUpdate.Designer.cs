namespace ObvoVio
{
    partial class FrmUpdate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAutoUpdate = new System.Windows.Forms.Button();
            this.btnAutoSetup = new System.Windows.Forms.Button();
            this.btnDetectingSys = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSetup = new System.Windows.Forms.Button();
            this.txtTargetFile = new System.Windows.Forms.TextBox();
            this.btnTarget = new System.Windows.Forms.Button();
            this.txtChoiceFile = new System.Windows.Forms.TextBox();
            this.btnChoice = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lstView = new System.Windows.Forms.ListView();
            this.文件名 = new System.Windows.Forms.ColumnHeader();
            this.文件大小 = new System.Windows.Forms.ColumnHeader();
            this.修改时间 = new System.Windows.Forms.ColumnHeader();
            this.编号 = new System.Windows.Forms.ColumnHeader();
            this.imgListFile = new System.Windows.Forms.ImageList(this.components);
            this.lblChoiceCompany = new System.Windows.Forms.Label();
            this.cboCompany = new System.Windows.Forms.ComboBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.openFileChoice = new System.Windows.Forms.OpenFileDialog();
            this.folderSetup = new System.Windows.Forms.FolderBrowserDialog();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.imgListType = new System.Windows.Forms.ImageList(this.components);
            this.btnUpdateData = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAutoUpdate
            // 
            this.btnAutoUpdate.FlatAppearance.BorderSize = 0;
            this.btnAutoUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoUpdate.Location = new System.Drawing.Point(504, 147);
            this.btnAutoUpdate.Name = "btnAutoUpdate";
            this.btnAutoUpdate.Size = new System.Drawing.Size(81, 64);
            this.btnAutoUpdate.TabIndex = 0;
            this.btnAutoUpdate.Text = "一键升级";
            this.btnAutoUpdate.UseVisualStyleBackColor = true;
            this.btnAutoUpdate.Click += new System.EventHandler(this.btnAutoUpdate_Click);
            // 
            // btnAutoSetup
            // 
            this.btnAutoSetup.FlatAppearance.BorderSize = 0;
            this.btnAutoSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoSetup.Location = new System.Drawing.Point(351, 29);
            this.btnAutoSetup.Name = "btnAutoSetup";
            this.btnAutoSetup.Size = new System.Drawing.Size(101, 78);
            this.btnAutoSetup.TabIndex = 0;
            this.btnAutoSetup.Text = "自动安装";
            this.btnAutoSetup.UseVisualStyleBackColor = true;
            this.btnAutoSetup.Click += new System.EventHandler(this.btnAutoSetup_Click);
            // 
            // btnDetectingSys
            // 
            this.btnDetectingSys.FlatAppearance.BorderSize = 0;
            this.btnDetectingSys.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDetectingSys.Location = new System.Drawing.Point(95, 29);
            this.btnDetectingSys.Name = "btnDetectingSys";
            this.btnDetectingSys.Size = new System.Drawing.Size(94, 78);
            this.btnDetectingSys.TabIndex = 0;
            this.btnDetectingSys.Text = "检测新版本";
            this.btnDetectingSys.UseVisualStyleBackColor = true;
            this.btnDetectingSys.Click += new System.EventHandler(this.btnDetectingSys_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.ItemSize = new System.Drawing.Size(60, 28);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(652, 265);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.btnSetup);
            this.tabPage1.Controls.Add(this.txtTargetFile);
            this.tabPage1.Controls.Add(this.btnTarget);
            this.tabPage1.Controls.Add(this.txtChoiceFile);
            this.tabPage1.Controls.Add(this.btnChoice);
            this.tabPage1.Location = new System.Drawing.Point(4, 32);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(644, 229);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "      安装软件      ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(348, 163);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 18;
            this.button2.Text = "调用C++";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(231, 151);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 18;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(387, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(205, 209);
            this.label2.TabIndex = 17;
            this.label2.Text = "说明：\r\n\r\n1.选择下载的软件包和数据包\r\n\r\n2.选择要安装的磁盘目录\r\n\r\n3.安装，系统会自动解压安装到指定位置";
            // 
            // btnSetup
            // 
            this.btnSetup.Location = new System.Drawing.Point(23, 151);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(60, 23);
            this.btnSetup.TabIndex = 16;
            this.btnSetup.Text = "安装";
            this.btnSetup.UseVisualStyleBackColor = true;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // txtTargetFile
            // 
            this.txtTargetFile.Location = new System.Drawing.Point(23, 90);
            this.txtTargetFile.Name = "txtTargetFile";
            this.txtTargetFile.Size = new System.Drawing.Size(202, 21);
            this.txtTargetFile.TabIndex = 14;
            // 
            // btnTarget
            // 
            this.btnTarget.Location = new System.Drawing.Point(231, 88);
            this.btnTarget.Name = "btnTarget";
            this.btnTarget.Size = new System.Drawing.Size(94, 23);
            this.btnTarget.TabIndex = 13;
            this.btnTarget.Text = "选择安装目录";
            this.btnTarget.UseVisualStyleBackColor = true;
            this.btnTarget.Click += new System.EventHandler(this.btnTarget_Click);
            // 
            // txtChoiceFile
            // 
            this.txtChoiceFile.Location = new System.Drawing.Point(23, 48);
            this.txtChoiceFile.Name = "txtChoiceFile";
            this.txtChoiceFile.Size = new System.Drawing.Size(202, 21);
            this.txtChoiceFile.TabIndex = 12;
            // 
            // btnChoice
            // 
            this.btnChoice.Location = new System.Drawing.Point(231, 48);
            this.btnChoice.Name = "btnChoice";
            this.btnChoice.Size = new System.Drawing.Size(94, 23);
            this.btnChoice.TabIndex = 11;
            this.btnChoice.Text = "选择源文件";
            this.btnChoice.UseVisualStyleBackColor = true;
            this.btnChoice.Click += new System.EventHandler(this.btnChoice_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tabPage2.Controls.Add(this.btnAutoSetup);
            this.tabPage2.Controls.Add(this.btnDetectingSys);
            this.tabPage2.Location = new System.Drawing.Point(4, 32);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(644, 229);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "     自动更新     ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.Green;
            this.tabPage3.Controls.Add(this.lstView);
            this.tabPage3.Controls.Add(this.lblChoiceCompany);
            this.tabPage3.Controls.Add(this.cboCompany);
            this.tabPage3.Controls.Add(this.btnAutoUpdate);
            this.tabPage3.Location = new System.Drawing.Point(4, 32);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(644, 229);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "      一键升级     ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lstView
            // 
            this.lstView.BackColor = System.Drawing.Color.White;
            this.lstView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.文件名,
            this.文件大小,
            this.修改时间,
            this.编号});
            this.lstView.ForeColor = System.Drawing.Color.Blue;
            this.lstView.FullRowSelect = true;
            this.lstView.GridLines = true;
            this.lstView.Location = new System.Drawing.Point(10, 48);
            this.lstView.Name = "lstView";
            this.lstView.Size = new System.Drawing.Size(619, 93);
            this.lstView.SmallImageList = this.imgListFile;
            this.lstView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.lstView.TabIndex = 9;
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.View = System.Windows.Forms.View.Details;
            // 
            // 文件名
            // 
            this.文件名.Text = "文件名";
            this.文件名.Width = 320;
            // 
            // 文件大小
            // 
            this.文件大小.Text = "文件大小";
            this.文件大小.Width = 80;
            // 
            // 修改时间
            // 
            this.修改时间.Text = "修改时间";
            this.修改时间.Width = 150;
            // 
            // 编号
            // 
            this.编号.Text = "编号";
            // 
            // imgListFile
            // 
            this.imgListFile.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListFile.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListFile.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblChoiceCompany
            // 
            this.lblChoiceCompany.AutoSize = true;
            this.lblChoiceCompany.BackColor = System.Drawing.Color.Transparent;
            this.lblChoiceCompany.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblChoiceCompany.ForeColor = System.Drawing.Color.Black;
            this.lblChoiceCompany.Location = new System.Drawing.Point(8, 20);
            this.lblChoiceCompany.Name = "lblChoiceCompany";
            this.lblChoiceCompany.Size = new System.Drawing.Size(297, 16);
            this.lblChoiceCompany.TabIndex = 8;
            this.lblChoiceCompany.Text = "单击可以根据客户名称选择定制版本：";
            this.lblChoiceCompany.Click += new System.EventHandler(this.lblChoiceCompany_Click);
            // 
            // cboCompany
            // 
            this.cboCompany.FormattingEnabled = true;
            this.cboCompany.Location = new System.Drawing.Point(311, 17);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new System.Drawing.Size(185, 20);
            this.cboCompany.TabIndex = 7;
            this.cboCompany.Visible = false;
            this.cboCompany.SelectedIndexChanged += new System.EventHandler(this.cboCompany_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tabPage4.Controls.Add(this.btnUpdateData);
            this.tabPage4.Location = new System.Drawing.Point(4, 32);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(644, 229);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "      增量更新      ";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // openFileChoice
            // 
            this.openFileChoice.Filter = "RAR|*.rar|ZIP|*.ZIP";
            // 
            // timerUpdate
            // 
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // imgListType
            // 
            this.imgListType.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListType.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListType.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnUpdateData
            // 
            this.btnUpdateData.FlatAppearance.BorderSize = 0;
            this.btnUpdateData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateData.Location = new System.Drawing.Point(97, 34);
            this.btnUpdateData.Name = "btnUpdateData";
            this.btnUpdateData.Size = new System.Drawing.Size(210, 78);
            this.btnUpdateData.TabIndex = 1;
            this.btnUpdateData.Text = "自动更新数据";
            this.btnUpdateData.UseVisualStyleBackColor = true;
            this.btnUpdateData.Click += new System.EventHandler(this.btnUpdateData_Click);
            // 
            // FrmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 265);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmUpdate";
            this.Text = "FrmUpdate";
            this.Load += new System.EventHandler(this.FrmUpdate_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAutoUpdate;
        private System.Windows.Forms.Button btnAutoSetup;
        private System.Windows.Forms.Button btnDetectingSys;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnSetup;
        private System.Windows.Forms.TextBox txtTargetFile;
        private System.Windows.Forms.Button btnTarget;
        private System.Windows.Forms.TextBox txtChoiceFile;
        private System.Windows.Forms.Button btnChoice;
        private System.Windows.Forms.OpenFileDialog openFileChoice;
        private System.Windows.Forms.FolderBrowserDialog folderSetup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.Label lblChoiceCompany;
        private System.Windows.Forms.ComboBox cboCompany;
        private System.Windows.Forms.ListView lstView;
        private System.Windows.Forms.ColumnHeader 文件名;
        private System.Windows.Forms.ColumnHeader 文件大小;
        private System.Windows.Forms.ColumnHeader 修改时间;
        private System.Windows.Forms.ColumnHeader 编号;
        private System.Windows.Forms.ImageList imgListFile;
        private System.Windows.Forms.ImageList imgListType;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnUpdateData;
    }
}
