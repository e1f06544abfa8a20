namespace MiriRio
{
    partial class LedboardStatus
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.row1Label = new System.Windows.Forms.Label();
            this.row2Label = new System.Windows.Forms.Label();
            this.row3Label = new System.Windows.Forms.Label();
            this.row4Label = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.row1Label, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.row2Label, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.row3Label, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.row4Label, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(284, 161);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // row1Label
            // 
            this.row1Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.row1Label.Font = new System.Drawing.Font("Courier New", 18F, System.Drawing.FontStyle.Bold);
            this.row1Label.ForeColor = System.Drawing.Color.Yellow;
            this.row1Label.Name = "row1Label";
            this.row1Label.TabIndex = 0;
            this.row1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // row2Label
            // 
            this.row2Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.row2Label.Font = new System.Drawing.Font("Courier New", 18F, System.Drawing.FontStyle.Bold);
            this.row2Label.ForeColor = System.Drawing.Color.Yellow;
            this.row2Label.Name = "row2Label";
            this.row2Label.TabIndex = 1;
            this.row2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // row3Label
            // 
            this.row3Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.row3Label.Font = new System.Drawing.Font("Courier New", 18F, System.Drawing.FontStyle.Bold);
            this.row3Label.ForeColor = System.Drawing.Color.Yellow;
            this.row3Label.Name = "row3Label";
            this.row3Label.TabIndex = 2;
            this.row3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // row4Label
            // 
            this.row4Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.row4Label.Font = new System.Drawing.Font("Courier New", 18F, System.Drawing.FontStyle.Bold);
            this.row4Label.ForeColor = System.Drawing.Color.Yellow;
            this.row4Label.Name = "row4Label";
            this.row4Label.TabIndex = 3;
            this.row4Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LedboardStatus
            // 
            this.ClientSize = new System.Drawing.Size(284, 161);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "lbStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Ledboard Status";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label row1Label;
        private System.Windows.Forms.Label row2Label;
        private System.Windows.Forms.Label row3Label;
        private System.Windows.Forms.Label row4Label;
    }
}
