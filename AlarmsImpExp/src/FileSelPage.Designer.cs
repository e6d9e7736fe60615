namespace AlarmsImpExp
{
    partial class FileSelPage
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

        private void InitializeComponent()
        {
            this.lblAlarmFile = new System.Windows.Forms.Label();
            this.txtAlarmFile = new System.Windows.Forms.TextBox();
            this.txtCSVFile = new System.Windows.Forms.TextBox();
            this.lblCSVFile = new System.Windows.Forms.Label();
            this.btnAlarmFile = new System.Windows.Forms.Button();
            this.btnCSVFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtCSVFile2 = new System.Windows.Forms.TextBox();
            this.btnCSVFile2 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lblAlarmFile
            // 
            this.lblAlarmFile.AutoSize = true;
            this.lblAlarmFile.Location = new System.Drawing.Point(11, 30);
            this.lblAlarmFile.Name = "lblAlarmFile";
            this.lblAlarmFile.Size = new System.Drawing.Size(97, 13);
            this.lblAlarmFile.TabIndex = 0;
            this.lblAlarmFile.Text = "File Selection page";
            // 
            // txtAlarmFile
            // 
            this.txtAlarmFile.Location = new System.Drawing.Point(14, 56);
            this.txtAlarmFile.Name = "txtAlarmFile";
            this.txtAlarmFile.Size = new System.Drawing.Size(526, 20);
            this.txtAlarmFile.TabIndex = 1;
            this.txtAlarmFile.TextChanged += new System.EventHandler(this.txtAlarmFile_TextChanged);
            // 
            // txtCSVFile
            // 
            this.txtCSVFile.Location = new System.Drawing.Point(14, 135);
            this.txtCSVFile.Name = "txtCSVFile";
            this.txtCSVFile.Size = new System.Drawing.Size(526, 20);
            this.txtCSVFile.TabIndex = 2;
            this.txtCSVFile.TextChanged += new System.EventHandler(this.txtCSVFile_TextChanged);
            // 
            // lblCSVFile
            // 
            this.lblCSVFile.AutoSize = true;
            this.lblCSVFile.Location = new System.Drawing.Point(11, 110);
            this.lblCSVFile.Name = "lblCSVFile";
            this.lblCSVFile.Size = new System.Drawing.Size(97, 13);
            this.lblCSVFile.TabIndex = 3;
            this.lblCSVFile.Text = "File Selection page";
            // 
            // btnAlarmFile
            // 
            this.btnAlarmFile.Location = new System.Drawing.Point(546, 55);
            this.btnAlarmFile.Name = "btnAlarmFile";
            this.btnAlarmFile.Size = new System.Drawing.Size(37, 20);
            this.btnAlarmFile.TabIndex = 4;
            this.btnAlarmFile.Text = "...";
            this.btnAlarmFile.UseVisualStyleBackColor = true;
            this.btnAlarmFile.Click += new System.EventHandler(this.btnAlarmFile_Click);
            // 
            // btnCSVFile
            // 
            this.btnCSVFile.Location = new System.Drawing.Point(546, 134);
            this.btnCSVFile.Name = "btnCSVFile";
            this.btnCSVFile.Size = new System.Drawing.Size(37, 20);
            this.btnCSVFile.TabIndex = 5;
            this.btnCSVFile.Text = "...";
            this.btnCSVFile.UseVisualStyleBackColor = true;
            this.btnCSVFile.Click += new System.EventHandler(this.btnCSVFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // txtCSVFile2
            // 
            this.txtCSVFile2.Location = new System.Drawing.Point(14, 161);
            this.txtCSVFile2.Name = "txtCSVFile2";
            this.txtCSVFile2.Size = new System.Drawing.Size(526, 20);
            this.txtCSVFile2.TabIndex = 6;
            this.txtCSVFile2.Visible = false;
            this.txtCSVFile2.TextChanged += new System.EventHandler(this.txtCSVFile_TextChanged);
            // 
            // btnCSVFile2
            // 
            this.btnCSVFile2.Location = new System.Drawing.Point(546, 160);
            this.btnCSVFile2.Name = "btnCSVFile2";
            this.btnCSVFile2.Size = new System.Drawing.Size(37, 20);
            this.btnCSVFile2.TabIndex = 7;
            this.btnCSVFile2.Text = "...";
            this.btnCSVFile2.UseVisualStyleBackColor = true;
            this.btnCSVFile2.Visible = false;
            this.btnCSVFile2.Click += new System.EventHandler(this.btnCSVFile2_Click);
            // 
            // FileSelPage
            // 
            this.Controls.Add(this.btnCSVFile2);
            this.Controls.Add(this.txtCSVFile2);
            this.Controls.Add(this.btnCSVFile);
            this.Controls.Add(this.btnAlarmFile);
            this.Controls.Add(this.lblCSVFile);
            this.Controls.Add(this.txtCSVFile);
            this.Controls.Add(this.txtAlarmFile);
            this.Controls.Add(this.lblAlarmFile);
            this.Name = "FileSelPage";
            this.Size = new System.Drawing.Size(600, 250);
            this.Load += new System.EventHandler(this.FileSelPage_Load);
            this.VisibleChanged += new System.EventHandler(this.FileSelPage_VisibleChanged);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.FileSelPage_SetActive);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtAlarmFile;
        private System.Windows.Forms.TextBox txtCSVFile;
        private System.Windows.Forms.Label lblAlarmFile;
        private System.Windows.Forms.Label lblCSVFile;
        private System.Windows.Forms.Button btnAlarmFile;
        private System.Windows.Forms.Button btnCSVFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtCSVFile2;
        private System.Windows.Forms.Button btnCSVFile2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
