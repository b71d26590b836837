namespace WindowsFormsApp1 {
    partial class SetDatesFromJSON {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsFormsApp1.SetDatesFromJSON));
            this.txtInputFolder = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdOutputFolder = new System.Windows.Forms.Button();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmdStop = new System.Windows.Forms.Button();
            this.txtExclude = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkExclude = new System.Windows.Forms.CheckBox();
            this.chkInPlace = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAtRunStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkIncludeLive = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkCopyPeople = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gpFilter = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtInclude = new System.Windows.Forms.TextBox();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdBrowseZip = new System.Windows.Forms.Button();
            this.txtTakeoutZip = new System.Windows.Forms.TextBox();
            this.cmdProcessFromFolder = new System.Windows.Forms.Button();
            this.chkAlbumFolders = new System.Windows.Forms.CheckBox();
            this.donateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.gpFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInputFolder
            // 
            this.txtInputFolder.Location = new System.Drawing.Point(34, 145);
            this.txtInputFolder.Multiline = true;
            this.txtInputFolder.Name = "txtInputFolder";
            this.txtInputFolder.Size = new System.Drawing.Size(529, 40);
            this.txtInputFolder.TabIndex = 0;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(569, 141);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 31);
            this.cmdBrowse.TabIndex = 1;
            this.cmdBrowse.Text = "Browse";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // cmdProcess
            // 
            this.cmdProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdProcess.Location = new System.Drawing.Point(549, 506);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(95, 31);
            this.cmdProcess.TabIndex = 2;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Input";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 409);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Output Folder";
            // 
            // cmdOutputFolder
            // 
            this.cmdOutputFolder.Location = new System.Drawing.Point(569, 436);
            this.cmdOutputFolder.Name = "cmdOutputFolder";
            this.cmdOutputFolder.Size = new System.Drawing.Size(75, 31);
            this.cmdOutputFolder.TabIndex = 5;
            this.cmdOutputFolder.Text = "Browse";
            this.cmdOutputFolder.UseVisualStyleBackColor = true;
            this.cmdOutputFolder.Click += new System.EventHandler(this.cmdOutputFolder_Click);
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.BackColor = System.Drawing.SystemColors.Info;
            this.txtOutputFolder.Location = new System.Drawing.Point(34, 428);
            this.txtOutputFolder.Multiline = true;
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(379, 40);
            this.txtOutputFolder.TabIndex = 4;
            this.txtOutputFolder.TextChanged += new System.EventHandler(this.txtOutputFolder_TextChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(36, 481);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(58, 16);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "lblStatus";
            // 
            // cmdStop
            // 
            this.cmdStop.Enabled = false;
            this.cmdStop.Location = new System.Drawing.Point(253, 506);
            this.cmdStop.Name = "cmdStop";
            this.cmdStop.Size = new System.Drawing.Size(75, 31);
            this.cmdStop.TabIndex = 8;
            this.cmdStop.Text = "Stop";
            this.cmdStop.UseVisualStyleBackColor = true;
            this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
            // 
            // txtExclude
            // 
            this.txtExclude.Location = new System.Drawing.Point(32, 47);
            this.txtExclude.Multiline = true;
            this.txtExclude.Name = "txtExclude";
            this.txtExclude.Size = new System.Drawing.Size(315, 40);
            this.txtExclude.TabIndex = 9;
            this.txtExclude.TextChanged += new System.EventHandler(this.txtExclude_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(422, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "Exclude Paths Containing Strings, Before or After Date (separated by |)";
            // 
            // chkExclude
            // 
            this.chkExclude.AutoSize = true;
            this.chkExclude.Location = new System.Drawing.Point(362, 58);
            this.chkExclude.Name = "chkExclude";
            this.chkExclude.Size = new System.Drawing.Size(77, 20);
            this.chkExclude.TabIndex = 11;
            this.chkExclude.Text = "Exclude";
            this.chkExclude.UseVisualStyleBackColor = true;
            this.chkExclude.CheckedChanged += new System.EventHandler(this.chkExclude_CheckedChanged);
            // 
            // chkInPlace
            // 
            this.chkInPlace.Location = new System.Drawing.Point(39, 368);
            this.chkInPlace.Name = "chkInPlace";
            this.chkInPlace.Size = new System.Drawing.Size(107, 38);
            this.chkInPlace.TabIndex = 12;
            this.chkInPlace.Text = "Process In Place";
            this.chkInPlace.UseVisualStyleBackColor = true;
            this.chkInPlace.CheckedChanged += new System.EventHandler(this.chkInPlace_CheckedChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(666, 28);
            this.menuStrip1.TabIndex = 15;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 24);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(116, 26);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logFileToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.clearAtRunStartToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(75, 24);
            this.viewToolStripMenuItem.Text = "Log File";
            // 
            // logFileToolStripMenuItem
            // 
            this.logFileToolStripMenuItem.Name = "logFileToolStripMenuItem";
            this.logFileToolStripMenuItem.Size = new System.Drawing.Size(207, 26);
            this.logFileToolStripMenuItem.Text = "View";
            this.logFileToolStripMenuItem.Click += new System.EventHandler(this.logFileToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(207, 26);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // clearAtRunStartToolStripMenuItem
            // 
            this.clearAtRunStartToolStripMenuItem.CheckOnClick = true;
            this.clearAtRunStartToolStripMenuItem.Name = "clearAtRunStartToolStripMenuItem";
            this.clearAtRunStartToolStripMenuItem.Size = new System.Drawing.Size(207, 26);
            this.clearAtRunStartToolStripMenuItem.Text = "Clear at Run Start";
            this.clearAtRunStartToolStripMenuItem.Click += new System.EventHandler(this.clearAtRunStartToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.contactToolStripMenuItem,
            this.donateToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(55, 24);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // contactToolStripMenuItem
            // 
            this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
            this.contactToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.contactToolStripMenuItem.Text = "Contact";
            this.contactToolStripMenuItem.Click += new System.EventHandler(this.contactToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // chkIncludeLive
            // 
            this.chkIncludeLive.Location = new System.Drawing.Point(152, 369);
            this.chkIncludeLive.Name = "chkIncludeLive";
            this.chkIncludeLive.Size = new System.Drawing.Size(144, 40);
            this.chkIncludeLive.TabIndex = 16;
            this.chkIncludeLive.Text = "Include Video Containing Photo";
            this.chkIncludeLive.UseVisualStyleBackColor = true;
            this.chkIncludeLive.CheckedChanged += new System.EventHandler(this.chkIncludeLive_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 16);
            this.label4.TabIndex = 17;
            this.label4.Text = "Takeout Files Folder";
            // 
            // chkCopyPeople
            // 
            this.chkCopyPeople.Location = new System.Drawing.Point(325, 363);
            this.chkCopyPeople.Name = "chkCopyPeople";
            this.chkCopyPeople.Size = new System.Drawing.Size(117, 49);
            this.chkCopyPeople.TabIndex = 18;
            this.chkCopyPeople.Text = "Copy People to Tags";
            this.chkCopyPeople.UseVisualStyleBackColor = true;
            this.chkCopyPeople.CheckedChanged += new System.EventHandler(this.chkCopyPeople_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // gpFilter
            // 
            this.gpFilter.Controls.Add(this.label5);
            this.gpFilter.Controls.Add(this.txtInclude);
            this.gpFilter.Controls.Add(this.chkInclude);
            this.gpFilter.Controls.Add(this.label3);
            this.gpFilter.Controls.Add(this.txtExclude);
            this.gpFilter.Controls.Add(this.chkExclude);
            this.gpFilter.Location = new System.Drawing.Point(34, 191);
            this.gpFilter.Name = "gpFilter";
            this.gpFilter.Size = new System.Drawing.Size(498, 176);
            this.gpFilter.TabIndex = 19;
            this.gpFilter.TabStop = false;
            this.gpFilter.Text = "Filter";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(417, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "Include Paths Containing Strings, Before or After Date (separated by |)";
            // 
            // txtInclude
            // 
            this.txtInclude.Location = new System.Drawing.Point(32, 115);
            this.txtInclude.Multiline = true;
            this.txtInclude.Name = "txtInclude";
            this.txtInclude.Size = new System.Drawing.Size(315, 40);
            this.txtInclude.TabIndex = 12;
            this.txtInclude.TextChanged += new System.EventHandler(this.txtInclude_TextChanged);
            // 
            // chkInclude
            // 
            this.chkInclude.AutoSize = true;
            this.chkInclude.Location = new System.Drawing.Point(362, 126);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(72, 20);
            this.chkInclude.TabIndex = 14;
            this.chkInclude.Text = "Include";
            this.chkInclude.UseVisualStyleBackColor = true;
            this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(161, 16);
            this.label6.TabIndex = 22;
            this.label6.Text = "Takeout Zip File(s) Folder";
            // 
            // cmdBrowseZip
            // 
            this.cmdBrowseZip.Location = new System.Drawing.Point(569, 67);
            this.cmdBrowseZip.Name = "cmdBrowseZip";
            this.cmdBrowseZip.Size = new System.Drawing.Size(75, 31);
            this.cmdBrowseZip.TabIndex = 21;
            this.cmdBrowseZip.Text = "Browse";
            this.cmdBrowseZip.UseVisualStyleBackColor = true;
            this.cmdBrowseZip.Click += new System.EventHandler(this.cmdBrowseZip_Click);
            // 
            // txtTakeoutZip
            // 
            this.txtTakeoutZip.Location = new System.Drawing.Point(34, 67);
            this.txtTakeoutZip.Multiline = true;
            this.txtTakeoutZip.Name = "txtTakeoutZip";
            this.txtTakeoutZip.Size = new System.Drawing.Size(529, 40);
            this.txtTakeoutZip.TabIndex = 20;
            this.txtTakeoutZip.TextChanged += new System.EventHandler(this.txtTakeoutZip_TextChanged);
            // 
            // cmdProcessFromFolder
            // 
            this.cmdProcessFromFolder.Location = new System.Drawing.Point(346, 506);
            this.cmdProcessFromFolder.Name = "cmdProcessFromFolder";
            this.cmdProcessFromFolder.Size = new System.Drawing.Size(157, 31);
            this.cmdProcessFromFolder.TabIndex = 27;
            this.cmdProcessFromFolder.Text = "Process from Files";
            this.cmdProcessFromFolder.UseVisualStyleBackColor = true;
            this.cmdProcessFromFolder.Click += new System.EventHandler(this.cmdProcessFromFolder_Click);
            // 
            // chkAlbumFolders
            // 
            this.chkAlbumFolders.Location = new System.Drawing.Point(426, 428);
            this.chkAlbumFolders.Name = "chkAlbumFolders";
            this.chkAlbumFolders.Size = new System.Drawing.Size(137, 49);
            this.chkAlbumFolders.TabIndex = 28;
            this.chkAlbumFolders.Text = "Create Album Folders";
            this.chkAlbumFolders.UseVisualStyleBackColor = true;
            this.chkAlbumFolders.CheckedChanged += new System.EventHandler(this.chkAlbumFolders_CheckedChanged);
            // 
            // donateToolStripMenuItem
            // 
            this.donateToolStripMenuItem.Name = "donateToolStripMenuItem";
            this.donateToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.donateToolStripMenuItem.Text = "Donate";
            this.donateToolStripMenuItem.Click += new System.EventHandler(this.donateToolStripMenuItem_Click);
            // 
            // SetDatesFromJSON
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 559);
            this.Controls.Add(this.chkAlbumFolders);
            this.Controls.Add(this.cmdProcessFromFolder);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmdBrowseZip);
            this.Controls.Add(this.txtTakeoutZip);
            this.Controls.Add(this.gpFilter);
            this.Controls.Add(this.chkCopyPeople);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkIncludeLive);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.chkInPlace);
            this.Controls.Add(this.cmdStop);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdOutputFolder);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.txtInputFolder);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "SetDatesFromJSON";
            this.Text = "ProcessTakeout";
            this.Load += new System.EventHandler(this.SetDatesFromJSON_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SetDatesFromJSON_MouseMove);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gpFilter.ResumeLayout(false);
            this.gpFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtInputFolder;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdOutputFolder;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button cmdStop;
        private System.Windows.Forms.TextBox txtExclude;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkExclude;
        private System.Windows.Forms.CheckBox chkInPlace;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkIncludeLive;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkCopyPeople;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.GroupBox gpFilter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtInclude;
        private System.Windows.Forms.CheckBox chkInclude;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdBrowseZip;
        private System.Windows.Forms.TextBox txtTakeoutZip;
        private System.Windows.Forms.Button cmdProcessFromFolder;
        private System.Windows.Forms.CheckBox chkAlbumFolders;
        private System.Windows.Forms.ToolStripMenuItem clearAtRunStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem donateToolStripMenuItem;
    }
}
