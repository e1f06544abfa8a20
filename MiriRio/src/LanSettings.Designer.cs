namespace MiriRio
{
    partial class LanSettings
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
            this.label1 = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.udpPortVal = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.ftpServerString = new System.Windows.Forms.TextBox();
            this.udpNicString = new System.Windows.Forms.TextBox();
            this.nickNameStr = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.pitBoardAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.myCarText = new System.Windows.Forms.NumericUpDown();
            this.openDistText = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.closeDistText = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.closeDelayText = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.ScanNIC = new System.Windows.Forms.Button();
            this.pitBoardPorta = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.opInterval = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.trigSectorText = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.row4comboBox2 = new System.Windows.Forms.ComboBox();
            this.row4comboBox1 = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.row3comboBox2 = new System.Windows.Forms.ComboBox();
            this.row3comboBox1 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.row2comboBox2 = new System.Windows.Forms.ComboBox();
            this.row2comboBox1 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.row1comboBox = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.openDelayText = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.lmServerString = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.ftpUserString = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.ftpPasswordString = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.udpPortVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myCarText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openDistText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeDistText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeDelayText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pitBoardPorta)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trigSectorText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openDelayText)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ftp Server:";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(124, 448);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(0, 448);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(71, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(209, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "UDP NIC:";
            // 
            // udpPortVal
            // 
            this.udpPortVal.Location = new System.Drawing.Point(72, 81);
            this.udpPortVal.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.udpPortVal.Name = "udpPortVal";
            this.udpPortVal.Size = new System.Drawing.Size(102, 20);
            this.udpPortVal.TabIndex = 6;
            this.udpPortVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udpPortVal.Value = new decimal(new int[] { 65000, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "UDP Port:";
            // 
            // ftpServerString
            // 
            this.ftpServerString.Location = new System.Drawing.Point(72, 21);
            this.ftpServerString.Name = "ftpServerString";
            this.ftpServerString.Size = new System.Drawing.Size(102, 20);
            this.ftpServerString.TabIndex = 8;
            // 
            // udpNicString
            // 
            this.udpNicString.Location = new System.Drawing.Point(266, 81);
            this.udpNicString.Name = "udpNicString";
            this.udpNicString.Size = new System.Drawing.Size(102, 20);
            this.udpNicString.TabIndex = 9;
            // 
            // nickNameStr
            // 
            this.nickNameStr.Location = new System.Drawing.Point(72, 112);
            this.nickNameStr.Name = "nickNameStr";
            this.nickNameStr.Size = new System.Drawing.Size(102, 20);
            this.nickNameStr.TabIndex = 11;
            this.nickNameStr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Nickname:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownWidth = 300;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(266, 111);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(102, 21);
            this.comboBox1.TabIndex = 13;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // pitBoardAddress
            // 
            this.pitBoardAddress.Location = new System.Drawing.Point(85, 39);
            this.pitBoardAddress.Name = "pitBoardAddress";
            this.pitBoardAddress.Size = new System.Drawing.Size(102, 20);
            this.pitBoardAddress.TabIndex = 14;
            this.pitBoardAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(32, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Board IP:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "My Car:";
            // 
            // myCarText
            // 
            this.myCarText.Location = new System.Drawing.Point(85, 65);
            this.myCarText.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.myCarText.Name = "myCarText";
            this.myCarText.Size = new System.Drawing.Size(102, 20);
            this.myCarText.TabIndex = 18;
            this.myCarText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.myCarText.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // openDistText
            // 
            this.openDistText.Location = new System.Drawing.Point(270, 92);
            this.openDistText.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.openDistText.Name = "openDistText";
            this.openDistText.Size = new System.Drawing.Size(102, 20);
            this.openDistText.TabIndex = 20;
            this.openDistText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.openDistText.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(196, 94);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Open Dist [m]:";
            // 
            // closeDistText
            // 
            this.closeDistText.Location = new System.Drawing.Point(85, 92);
            this.closeDistText.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.closeDistText.Name = "closeDistText";
            this.closeDistText.Size = new System.Drawing.Size(102, 20);
            this.closeDistText.TabIndex = 22;
            this.closeDistText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.closeDistText.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Close Dist [m]:";
            // 
            // closeDelayText
            // 
            this.closeDelayText.Location = new System.Drawing.Point(85, 119);
            this.closeDelayText.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.closeDelayText.Name = "closeDelayText";
            this.closeDelayText.Size = new System.Drawing.Size(102, 20);
            this.closeDelayText.TabIndex = 24;
            this.closeDelayText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.closeDelayText.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 123);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Close Delay [s]:";
            // 
            // ScanNIC
            // 
            this.ScanNIC.Image = global::MiriRio.Properties.Resources.Refresh;
            this.ScanNIC.Location = new System.Drawing.Point(239, 112);
            this.ScanNIC.Name = "ScanNIC";
            this.ScanNIC.Size = new System.Drawing.Size(25, 21);
            this.ScanNIC.TabIndex = 12;
            this.ScanNIC.UseVisualStyleBackColor = true;
            this.ScanNIC.Click += new System.EventHandler(this.ScanNIC_Click);
            // 
            // pitBoardPorta
            // 
            this.pitBoardPorta.Location = new System.Drawing.Point(270, 39);
            this.pitBoardPorta.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.pitBoardPorta.Name = "pitBoardPorta";
            this.pitBoardPorta.Size = new System.Drawing.Size(102, 20);
            this.pitBoardPorta.TabIndex = 26;
            this.pitBoardPorta.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.pitBoardPorta.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(210, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "Board Port:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ftpPasswordString);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.ftpUserString);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.lmServerString);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.udpNicString);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ftpServerString);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.udpPortVal);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.nickNameStr);
            this.groupBox1.Controls.Add(this.ScanNIC);
            this.groupBox1.Location = new System.Drawing.Point(1, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(378, 140);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "LAN Settings";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.opInterval);
            this.groupBox2.Controls.Add(this.openDistText);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.openDelayText);
            this.groupBox2.Controls.Add(this.trigSectorText);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.pitBoardPorta);
            this.groupBox2.Controls.Add(this.row4comboBox2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.row4comboBox1);
            this.groupBox2.Controls.Add(this.closeDelayText);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.row3comboBox2);
            this.groupBox2.Controls.Add(this.closeDistText);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.row3comboBox1);
            this.groupBox2.Controls.Add(this.myCarText);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.row2comboBox2);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.row2comboBox1);
            this.groupBox2.Controls.Add(this.pitBoardAddress);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.row1comboBox);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(1, 148);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(378, 294);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pit Board Settings";
            // 
            // opInterval
            // 
            this.opInterval.Location = new System.Drawing.Point(270, 66);
            this.opInterval.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.opInterval.Name = "opInterval";
            this.opInterval.Size = new System.Drawing.Size(102, 20);
            this.opInterval.TabIndex = 32;
            this.opInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.opInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(209, 69);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 13);
            this.label17.TabIndex = 31;
            this.label17.Text = "Interval [s]:";
            // 
            // trigSectorText
            // 
            this.trigSectorText.Location = new System.Drawing.Point(179, 150);
            this.trigSectorText.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.trigSectorText.Name = "trigSectorText";
            this.trigSectorText.Size = new System.Drawing.Size(102, 20);
            this.trigSectorText.TabIndex = 41;
            this.trigSectorText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.trigSectorText.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(97, 154);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 13);
            this.label16.TabIndex = 40;
            this.label16.Text = "Trigger Sector:";
            // 
            // row4comboBox2
            // 
            this.row4comboBox2.FormattingEnabled = true;
            this.row4comboBox2.Items.AddRange(new object[] {
            "",
            "Class Position",
            "Preceding Gap",
            "Following Gap",
            "Laptime",
            "Car Number",
            "Laps In Stint",
            "Time Remaining"});
            this.row4comboBox2.Location = new System.Drawing.Point(192, 265);
            this.row4comboBox2.Name = "row4comboBox2";
            this.row4comboBox2.Size = new System.Drawing.Size(102, 21);
            this.row4comboBox2.TabIndex = 39;
            this.row4comboBox2.SelectedIndexChanged += new System.EventHandler(this.row4comboBox2_SelectedIndexChanged);
            // 
            // row4comboBox1
            // 
            this.row4comboBox1.FormattingEnabled = true;
            this.row4comboBox1.Items.AddRange(new object[] {
            "",
            "Class Position",
            "Preceding Gap",
            "Following Gap",
            "Laptime",
            "Car Number",
            "Laps In Stint",
            "Time Remaining"});
            this.row4comboBox1.Location = new System.Drawing.Point(85, 265);
            this.row4comboBox1.Name = "row4comboBox1";
            this.row4comboBox1.Size = new System.Drawing.Size(102, 21);
            this.row4comboBox1.TabIndex = 38;
            this.row4comboBox1.SelectedIndexChanged += new System.EventHandler(this.row4comboBox1_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(42, 268);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 13);
            this.label14.TabIndex = 37;
            this.label14.Text = "Row 4:";
            // 
            // row3comboBox2
            // 
            this.row3comboBox2.FormattingEnabled = true;
            this.row3comboBox2.Items.AddRange(new object[] {
            "",
            "Class Position",
            "Preceding Gap",
            "Following Gap",
            "Laptime",
            "Car Number",
            "Laps In Stint",
            "Time Remaining"});
            this.row3comboBox2.Location = new System.Drawing.Point(192, 239);
            this.row3comboBox2.Name = "row3comboBox2";
            this.row3comboBox2.Size = new System.Drawing.Size(102, 21);
            this.row3comboBox2.TabIndex = 36;
            this.row3comboBox2.SelectedIndexChanged += new System.EventHandler(this.row3comboBox2_SelectedIndexChanged);
            // 
            // row3comboBox1
            // 
            this.row3comboBox1.FormattingEnabled = true;
            this.row3comboBox1.Items.AddRange(new object[] {
            "",
            "Class Position",
            "Preceding Gap",
            "Following Gap",
            "Laptime",
            "Car Number",
            "Laps In Stint",
            "Time Remaining"});
            this.row3comboBox1.Location = new System.Drawing.Point(85, 239);
            this.row3comboBox1.Name = "row3comboBox1";
            this.row3comboBox1.Size = new System.Drawing.Size(102, 21);
            this.row3comboBox1.TabIndex = 35;
            this.row3comboBox1.SelectedIndexChanged += new System.EventHandler(this.row3comboBox1_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(42, 242);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 34;
            this.label13.Text = "Row 3:";
            // 
            // row2comboBox2
            // 
            this.row2comboBox2.FormattingEnabled = true;
            this.row2comboBox2.Items.AddRange(new object[] {
            "",
            "Class Position",
            "Preceding Gap",
            "Following Gap",
            "Laptime",
            "Car Number",
            "Laps In Stint",
            "Time Remaining"});
            this.row2comboBox2.Location = new System.Drawing.Point(192, 212);
            this.row2comboBox2.Name = "row2comboBox2";
            this.row2comboBox2.Size = new System.Drawing.Size(102, 21);
            this.row2comboBox2.TabIndex = 33;
            this.row2comboBox2.SelectedIndexChanged += new System.EventHandler(this.row2comboBox2_SelectedIndexChanged);
            // 
            // row2comboBox1
            // 
            this.row2comboBox1.FormattingEnabled = true;
            this.row2comboBox1.Items.AddRange(new object[] {
            "",
            "Class Position",
            "Preceding Gap",
            "Following Gap",
            "Laptime",
            "Car Number",
            "Laps In Stint",
            "Time Remaining"});
            this.row2comboBox1.Location = new System.Drawing.Point(85, 212);
            this.row2comboBox1.Name = "row2comboBox1";
            this.row2comboBox1.Size = new System.Drawing.Size(102, 21);
            this.row2comboBox1.TabIndex = 32;
            this.row2comboBox1.SelectedIndexChanged += new System.EventHandler(this.row2comboBox1_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(42, 215);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 13);
            this.label12.TabIndex = 31;
            this.label12.Text = "Row 2:";
            // 
            // row1comboBox
            // 
            this.row1comboBox.FormattingEnabled = true;
            this.row1comboBox.Items.AddRange(new object[] {
            "",
            "Class Position",
            "Preceding Gap",
            "Following Gap",
            "Laptime",
            "Car Number",
            "Laps In Stint",
            "Time Remaining"});
            this.row1comboBox.Location = new System.Drawing.Point(85, 185);
            this.row1comboBox.Name = "row1comboBox";
            this.row1comboBox.Size = new System.Drawing.Size(102, 21);
            this.row1comboBox.TabIndex = 30;
            this.row1comboBox.SelectedIndexChanged += new System.EventHandler(this.row1comboBox_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(42, 188);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 13);
            this.label11.TabIndex = 29;
            this.label11.Text = "Row 1:";
            // 
            // openDelayText
            // 
            this.openDelayText.Location = new System.Drawing.Point(270, 118);
            this.openDelayText.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.openDelayText.Name = "openDelayText";
            this.openDelayText.Size = new System.Drawing.Size(102, 20);
            this.openDelayText.TabIndex = 30;
            this.openDelayText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.openDelayText.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(196, 123);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 13);
            this.label15.TabIndex = 29;
            this.label15.Text = "Open Delay [s]:";
            // 
            // lmServerString
            // 
            this.lmServerString.Location = new System.Drawing.Point(266, 21);
            this.lmServerString.Name = "lmServerString";
            this.lmServerString.Size = new System.Drawing.Size(102, 20);
            this.lmServerString.TabIndex = 15;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(205, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(59, 13);
            this.label18.TabIndex = 14;
            this.label18.Text = "LM Server:";
            // 
            // ftpUserString
            // 
            this.ftpUserString.Location = new System.Drawing.Point(72, 51);
            this.ftpUserString.Name = "ftpUserString";
            this.ftpUserString.Size = new System.Drawing.Size(102, 20);
            this.ftpUserString.TabIndex = 17;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(20, 54);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(50, 13);
            this.label19.TabIndex = 16;
            this.label19.Text = "Ftp User:";
            // 
            // ftpPasswordString
            // 
            this.ftpPasswordString.Location = new System.Drawing.Point(266, 51);
            this.ftpPasswordString.Name = "ftpPasswordString";
            this.ftpPasswordString.Size = new System.Drawing.Size(102, 20);
            this.ftpPasswordString.TabIndex = 19;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(191, 54);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(73, 13);
            this.label20.TabIndex = 18;
            this.label20.Text = "Ftp password:";
            // 
            // LanSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(381, 474);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Settings";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.udpPortVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myCarText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openDistText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeDistText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeDelayText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pitBoardPorta)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trigSectorText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openDelayText)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown udpPortVal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ftpServerString;
        private System.Windows.Forms.TextBox udpNicString;
        private System.Windows.Forms.TextBox nickNameStr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button ScanNIC;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox pitBoardAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown myCarText;
        private System.Windows.Forms.NumericUpDown openDistText;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown closeDistText;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown closeDelayText;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown pitBoardPorta;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox row1comboBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox row4comboBox2;
        private System.Windows.Forms.ComboBox row4comboBox1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox row3comboBox2;
        private System.Windows.Forms.ComboBox row3comboBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox row2comboBox2;
        private System.Windows.Forms.ComboBox row2comboBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown trigSectorText;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown openDelayText;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown opInterval;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox lmServerString;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox ftpUserString;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox ftpPasswordString;
        private System.Windows.Forms.Label label20;
    }
}
