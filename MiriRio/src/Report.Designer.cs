namespace MiriRio
{
    partial class Report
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
            this.carsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.allButton = new System.Windows.Forms.Button();
            this.noneButton = new System.Windows.Forms.Button();
            this.buildButton = new System.Windows.Forms.Button();
            this.statoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cars whose lap times go to Excel";
            // 
            // carsCheckedListBox
            // 
            this.carsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.carsCheckedListBox.CheckOnClick = true;
            this.carsCheckedListBox.IntegralHeight = false;
            this.carsCheckedListBox.Location = new System.Drawing.Point(12, 25);
            this.carsCheckedListBox.Name = "carsCheckedListBox";
            this.carsCheckedListBox.Size = new System.Drawing.Size(260, 250);
            this.carsCheckedListBox.TabIndex = 1;
            // 
            // allButton
            // 
            this.allButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.allButton.Location = new System.Drawing.Point(12, 281);
            this.allButton.Name = "allButton";
            this.allButton.Size = new System.Drawing.Size(60, 23);
            this.allButton.TabIndex = 2;
            this.allButton.Text = "All";
            this.allButton.UseVisualStyleBackColor = true;
            this.allButton.Click += new System.EventHandler(this.allButton_Click);
            // 
            // noneButton
            // 
            this.noneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.noneButton.Location = new System.Drawing.Point(78, 281);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new System.Drawing.Size(60, 23);
            this.noneButton.TabIndex = 3;
            this.noneButton.Text = "None";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new System.EventHandler(this.noneButton_Click);
            // 
            // buildButton
            // 
            this.buildButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buildButton.Location = new System.Drawing.Point(182, 281);
            this.buildButton.Name = "buildButton";
            this.buildButton.Size = new System.Drawing.Size(90, 23);
            this.buildButton.TabIndex = 4;
            this.buildButton.Text = "Build Report";
            this.buildButton.UseVisualStyleBackColor = true;
            this.buildButton.Click += new System.EventHandler(this.buildButton_Click);
            // 
            // statoLabel
            // 
            this.statoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statoLabel.Location = new System.Drawing.Point(12, 310);
            this.statoLabel.Name = "statoLabel";
            this.statoLabel.Size = new System.Drawing.Size(260, 32);
            this.statoLabel.TabIndex = 5;
            // 
            // Report
            // 
            this.ClientSize = new System.Drawing.Size(284, 348);
            this.Controls.Add(this.statoLabel);
            this.Controls.Add(this.buildButton);
            this.Controls.Add(this.noneButton);
            this.Controls.Add(this.allButton);
            this.Controls.Add(this.carsCheckedListBox);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(260, 240);
            this.Name = "Report";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Build Report";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox carsCheckedListBox;
        private System.Windows.Forms.Button allButton;
        private System.Windows.Forms.Button noneButton;
        private System.Windows.Forms.Button buildButton;
        private System.Windows.Forms.Label statoLabel;
    }
}
