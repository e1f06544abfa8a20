namespace MiriRio
{
    partial class PitBoardPanel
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.row1Text = new System.Windows.Forms.TextBox();
            this.row2Text = new System.Windows.Forms.TextBox();
            this.row3Text = new System.Windows.Forms.TextBox();
            this.row4Text = new System.Windows.Forms.TextBox();
            this.colorComboBox = new System.Windows.Forms.ComboBox();
            this.displayButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.moveInButton = new System.Windows.Forms.Button();
            this.moveOutButton = new System.Windows.Forms.Button();
            this.statoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Row 1";
            // 
            // row1Text
            // 
            this.row1Text.Location = new System.Drawing.Point(60, 12);
            this.row1Text.Name = "row1Text";
            this.row1Text.Size = new System.Drawing.Size(200, 20);
            this.row1Text.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Row 2";
            // 
            // row2Text
            // 
            this.row2Text.Location = new System.Drawing.Point(60, 38);
            this.row2Text.Name = "row2Text";
            this.row2Text.Size = new System.Drawing.Size(200, 20);
            this.row2Text.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Row 3";
            // 
            // row3Text
            // 
            this.row3Text.Location = new System.Drawing.Point(60, 64);
            this.row3Text.Name = "row3Text";
            this.row3Text.Size = new System.Drawing.Size(200, 20);
            this.row3Text.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Row 4";
            // 
            // row4Text
            // 
            this.row4Text.Location = new System.Drawing.Point(60, 90);
            this.row4Text.Name = "row4Text";
            this.row4Text.Size = new System.Drawing.Size(200, 20);
            this.row4Text.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Color";
            // 
            // colorComboBox
            // 
            this.colorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorComboBox.Items.AddRange(new object[] {
            "Red",
            "Yellow",
            "Green",
            "Blue"});
            this.colorComboBox.Location = new System.Drawing.Point(60, 117);
            this.colorComboBox.Name = "colorComboBox";
            this.colorComboBox.Size = new System.Drawing.Size(100, 21);
            this.colorComboBox.TabIndex = 9;
            // 
            // displayButton
            // 
            this.displayButton.Location = new System.Drawing.Point(12, 150);
            this.displayButton.Name = "displayButton";
            this.displayButton.Size = new System.Drawing.Size(58, 23);
            this.displayButton.TabIndex = 10;
            this.displayButton.Text = "Display";
            this.displayButton.UseVisualStyleBackColor = true;
            this.displayButton.Click += new System.EventHandler(this.displayButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(76, 150);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(58, 23);
            this.clearButton.TabIndex = 11;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // moveInButton
            // 
            this.moveInButton.Location = new System.Drawing.Point(140, 150);
            this.moveInButton.Name = "moveInButton";
            this.moveInButton.Size = new System.Drawing.Size(58, 23);
            this.moveInButton.TabIndex = 12;
            this.moveInButton.Text = "Move In";
            this.moveInButton.UseVisualStyleBackColor = true;
            this.moveInButton.Click += new System.EventHandler(this.moveInButton_Click);
            // 
            // moveOutButton
            // 
            this.moveOutButton.Location = new System.Drawing.Point(204, 150);
            this.moveOutButton.Name = "moveOutButton";
            this.moveOutButton.Size = new System.Drawing.Size(58, 23);
            this.moveOutButton.TabIndex = 13;
            this.moveOutButton.Text = "Move Out";
            this.moveOutButton.UseVisualStyleBackColor = true;
            this.moveOutButton.Click += new System.EventHandler(this.moveOutButton_Click);
            // 
            // statoLabel
            // 
            this.statoLabel.Location = new System.Drawing.Point(12, 182);
            this.statoLabel.Name = "statoLabel";
            this.statoLabel.Size = new System.Drawing.Size(250, 30);
            this.statoLabel.TabIndex = 14;
            // 
            // PitBoardPanel
            // 
            this.ClientSize = new System.Drawing.Size(274, 218);
            this.Controls.Add(this.statoLabel);
            this.Controls.Add(this.moveOutButton);
            this.Controls.Add(this.moveInButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.displayButton);
            this.Controls.Add(this.colorComboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.row4Text);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.row3Text);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.row2Text);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.row1Text);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PitBoardPanel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Pit Board Manual Mode";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox row1Text;
        private System.Windows.Forms.TextBox row2Text;
        private System.Windows.Forms.TextBox row3Text;
        private System.Windows.Forms.TextBox row4Text;
        private System.Windows.Forms.ComboBox colorComboBox;
        private System.Windows.Forms.Button displayButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button moveInButton;
        private System.Windows.Forms.Button moveOutButton;
        private System.Windows.Forms.Label statoLabel;
    }
}
