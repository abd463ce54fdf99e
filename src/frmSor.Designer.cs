namespace DalbeVia
{
    partial class frmSor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.cblabel3 = new MetroFramework.Controls.MetroLabel();
            this.cb3 = new MetroFramework.Controls.MetroComboBox();
            this.cbLabel1 = new MetroFramework.Controls.MetroLabel();
            this.cb1 = new MetroFramework.Controls.MetroComboBox();
            this.cbLabel2 = new MetroFramework.Controls.MetroLabel();
            this.cb2 = new MetroFramework.Controls.MetroComboBox();
            this.btnTamam = new MetroFramework.Controls.MetroButton();
            this.btnIptal = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // cblabel3
            // 
            this.cblabel3.Location = new System.Drawing.Point(23, 70);
            this.cblabel3.Name = "cblabel3";
            this.cblabel3.Size = new System.Drawing.Size(120, 25);
            // 
            // cb3
            // 
            this.cb3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb3.Location = new System.Drawing.Point(150, 70);
            this.cb3.Name = "cb3";
            this.cb3.Size = new System.Drawing.Size(250, 25);
            this.cb3.TabIndex = 0;
            this.cb3.SelectedIndexChanged += new System.EventHandler(this.cb3_SelectedIndexChanged);
            // 
            // cbLabel1
            // 
            this.cbLabel1.Location = new System.Drawing.Point(23, 105);
            this.cbLabel1.Name = "cbLabel1";
            this.cbLabel1.Size = new System.Drawing.Size(120, 25);
            // 
            // cb1
            // 
            this.cb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb1.Location = new System.Drawing.Point(150, 105);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(250, 25);
            this.cb1.TabIndex = 1;
            // 
            // cbLabel2
            // 
            this.cbLabel2.Location = new System.Drawing.Point(23, 140);
            this.cbLabel2.Name = "cbLabel2";
            this.cbLabel2.Size = new System.Drawing.Size(120, 25);
            // 
            // cb2
            // 
            this.cb2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb2.Location = new System.Drawing.Point(150, 140);
            this.cb2.Name = "cb2";
            this.cb2.Size = new System.Drawing.Size(250, 25);
            this.cb2.TabIndex = 2;
            // 
            // btnTamam
            // 
            this.btnTamam.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnTamam.Location = new System.Drawing.Point(200, 185);
            this.btnTamam.Name = "btnTamam";
            this.btnTamam.Size = new System.Drawing.Size(95, 29);
            this.btnTamam.TabIndex = 3;
            this.btnTamam.Text = "Tamam";
            // 
            // btnIptal
            // 
            this.btnIptal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnIptal.Location = new System.Drawing.Point(305, 185);
            this.btnIptal.Name = "btnIptal";
            this.btnIptal.Size = new System.Drawing.Size(95, 29);
            this.btnIptal.TabIndex = 4;
            this.btnIptal.Text = "İptal";
            // 
            // frmSor
            // 
            this.AcceptButton = this.btnTamam;
            this.CancelButton = this.btnIptal;
            this.ClientSize = new System.Drawing.Size(424, 234);
            this.Controls.Add(this.cblabel3);
            this.Controls.Add(this.cb3);
            this.Controls.Add(this.cbLabel1);
            this.Controls.Add(this.cb1);
            this.Controls.Add(this.cbLabel2);
            this.Controls.Add(this.cb2);
            this.Controls.Add(this.btnTamam);
            this.Controls.Add(this.btnIptal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = MetroFramework.MetroColorStyle.Magenta;
            this.ResumeLayout(false);

        }

        #endregion

        public MetroFramework.Controls.MetroLabel cblabel3;
        public MetroFramework.Controls.MetroComboBox cb3;
        public MetroFramework.Controls.MetroLabel cbLabel1;
        public MetroFramework.Controls.MetroComboBox cb1;
        public MetroFramework.Controls.MetroLabel cbLabel2;
        public MetroFramework.Controls.MetroComboBox cb2;
        private MetroFramework.Controls.MetroButton btnTamam;
        private MetroFramework.Controls.MetroButton btnIptal;
    }
}
