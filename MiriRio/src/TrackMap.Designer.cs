namespace MiriRio
{
    partial class TrackMap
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pitListBox = new System.Windows.Forms.ListBox();
            this.pitLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(304, 361);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // pitLabel
            // 
            this.pitLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pitLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.pitLabel.Location = new System.Drawing.Point(0, 0);
            this.pitLabel.Name = "pitLabel";
            this.pitLabel.Size = new System.Drawing.Size(80, 18);
            this.pitLabel.TabIndex = 0;
            this.pitLabel.Text = "PIT";
            this.pitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pitListBox
            // 
            this.pitListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pitListBox.Font = new System.Drawing.Font("Arial", 9F);
            this.pitListBox.IntegralHeight = false;
            this.pitListBox.Location = new System.Drawing.Point(0, 18);
            this.pitListBox.Name = "pitListBox";
            this.pitListBox.Size = new System.Drawing.Size(80, 343);
            this.pitListBox.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pitListBox);
            this.panel1.Controls.Add(this.pitLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(304, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(80, 361);
            this.panel1.TabIndex = 1;
            // 
            // TrackMap
            // 
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Name = "TrackMap";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Track Map";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListBox pitListBox;
        private System.Windows.Forms.Label pitLabel;
        protected System.Windows.Forms.Panel panel1;
    }
}
