namespace MiriRio
{
    partial class RaceSettings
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
            this.tyresVal = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.refuelVal = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.pitlaneVal = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.comingInVal = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.scFuelVal = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.sectorsVal = new System.Windows.Forms.NumericUpDown();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tyresVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refuelVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pitlaneVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comingInVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scFuelVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectorsVal)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "Tyre change (s)";
            // 
            // tyresVal
            // 
            this.tyresVal.Location = new System.Drawing.Point(200, 14);
            this.tyresVal.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.tyresVal.Name = "tyresVal";
            this.tyresVal.Size = new System.Drawing.Size(80, 20);
            this.tyresVal.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Text = "Refuelling rig (l/s)";
            // 
            // refuelVal
            // 
            this.refuelVal.DecimalPlaces = 2;
            this.refuelVal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.refuelVal.Location = new System.Drawing.Point(200, 42);
            this.refuelVal.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.refuelVal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.refuelVal.Name = "refuelVal";
            this.refuelVal.Size = new System.Drawing.Size(80, 20);
            this.refuelVal.TabIndex = 1;
            this.refuelVal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Text = "Pit lane delta (s)";
            // 
            // pitlaneVal
            // 
            this.pitlaneVal.Location = new System.Drawing.Point(200, 70);
            this.pitlaneVal.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.pitlaneVal.Name = "pitlaneVal";
            this.pitlaneVal.Size = new System.Drawing.Size(80, 20);
            this.pitlaneVal.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 100);
            this.label4.Name = "label4";
            this.label4.Text = "Time lost coming in (s)";
            // 
            // comingInVal
            // 
            this.comingInVal.Location = new System.Drawing.Point(200, 98);
            this.comingInVal.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.comingInVal.Name = "comingInVal";
            this.comingInVal.Size = new System.Drawing.Size(80, 20);
            this.comingInVal.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 128);
            this.label5.Name = "label5";
            this.label5.Text = "Fuel use under Safety Car (%)";
            // 
            // scFuelVal
            // 
            this.scFuelVal.DecimalPlaces = 1;
            this.scFuelVal.Location = new System.Drawing.Point(200, 126);
            this.scFuelVal.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.scFuelVal.Name = "scFuelVal";
            this.scFuelVal.Size = new System.Drawing.Size(80, 20);
            this.scFuelVal.TabIndex = 4;
            this.scFuelVal.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 156);
            this.label6.Name = "label6";
            this.label6.Text = "Sectors";
            // 
            // sectorsVal
            // 
            this.sectorsVal.Location = new System.Drawing.Point(200, 154);
            this.sectorsVal.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sectorsVal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sectorsVal.Name = "sectorsVal";
            this.sectorsVal.Size = new System.Drawing.Size(80, 20);
            this.sectorsVal.TabIndex = 5;
            this.sectorsVal.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(124, 186);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(205, 186);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // RaceSettings
            // 
            this.ClientSize = new System.Drawing.Size(292, 221);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.tyresVal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.refuelVal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pitlaneVal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comingInVal);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.scFuelVal);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.sectorsVal);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(100, 100);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form8";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Race Settings";
            ((System.ComponentModel.ISupportInitialize)(this.tyresVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refuelVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pitlaneVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comingInVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scFuelVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectorsVal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown tyresVal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown refuelVal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown pitlaneVal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown comingInVal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown scFuelVal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown sectorsVal;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
