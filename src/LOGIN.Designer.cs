namespace AYURVEDA
{
    partial class LOGIN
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lbluserlevel = new System.Windows.Forms.Label();
            this.txtUSERNAME = new System.Windows.Forms.TextBox();
            this.txtPASSWORD = new System.Windows.Forms.TextBox();
            this.txtSESSION = new System.Windows.Forms.TextBox();
            this.btnLOGIN = new System.Windows.Forms.Button();
            this.btnORDERSTATUS = new System.Windows.Forms.Button();
            this.btnREPRINTBILL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Cambria", 12F);
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "USER NAME";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Cambria", 12F);
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Name = "label2";
            this.label2.Text = "PASSWORD";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Cambria", 12F);
            this.label3.Location = new System.Drawing.Point(20, 90);
            this.label3.Name = "label3";
            this.label3.Text = "SESSION";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Cambria", 12F);
            this.label4.Location = new System.Drawing.Point(20, 170);
            this.label4.Name = "label4";
            this.label4.Text = "LOGIN DATE";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Cambria", 12F);
            this.label5.Location = new System.Drawing.Point(20, 195);
            this.label5.Name = "label5";
            this.label5.Text = "SESSION";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Cambria", 12F);
            this.label6.Location = new System.Drawing.Point(20, 220);
            this.label6.Name = "label6";
            this.label6.Text = "USER LEVEL";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label9.Location = new System.Drawing.Point(150, 170);
            this.label9.Name = "label9";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label13.Location = new System.Drawing.Point(150, 195);
            this.label13.Name = "label13";
            // 
            // lbluserlevel
            // 
            this.lbluserlevel.AutoSize = true;
            this.lbluserlevel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lbluserlevel.Location = new System.Drawing.Point(150, 220);
            this.lbluserlevel.Name = "lbluserlevel";
            // 
            // txtUSERNAME
            // 
            this.txtUSERNAME.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtUSERNAME.Location = new System.Drawing.Point(150, 17);
            this.txtUSERNAME.Name = "txtUSERNAME";
            this.txtUSERNAME.Size = new System.Drawing.Size(200, 27);
            this.txtUSERNAME.TabIndex = 0;
            // 
            // txtPASSWORD
            // 
            this.txtPASSWORD.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtPASSWORD.Location = new System.Drawing.Point(150, 52);
            this.txtPASSWORD.Name = "txtPASSWORD";
            this.txtPASSWORD.Size = new System.Drawing.Size(200, 27);
            this.txtPASSWORD.TabIndex = 1;
            this.txtPASSWORD.UseSystemPasswordChar = true;
            // 
            // txtSESSION
            // 
            this.txtSESSION.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtSESSION.Location = new System.Drawing.Point(150, 87);
            this.txtSESSION.Name = "txtSESSION";
            this.txtSESSION.Size = new System.Drawing.Size(200, 27);
            this.txtSESSION.TabIndex = 2;
            // 
            // btnLOGIN
            // 
            this.btnLOGIN.Font = new System.Drawing.Font("Cambria", 11F, System.Drawing.FontStyle.Bold);
            this.btnLOGIN.Location = new System.Drawing.Point(150, 120);
            this.btnLOGIN.Name = "btnLOGIN";
            this.btnLOGIN.Size = new System.Drawing.Size(170, 35);
            this.btnLOGIN.TabIndex = 3;
            this.btnLOGIN.Text = "LOGIN";
            this.btnLOGIN.Click += new System.EventHandler(this.btnLOGIN_Click);
            // 
            // btnORDERSTATUS
            // 
            this.btnORDERSTATUS.Font = new System.Drawing.Font("Cambria", 11F, System.Drawing.FontStyle.Bold);
            this.btnORDERSTATUS.Location = new System.Drawing.Point(20, 250);
            this.btnORDERSTATUS.Name = "btnORDERSTATUS";
            this.btnORDERSTATUS.Size = new System.Drawing.Size(170, 35);
            this.btnORDERSTATUS.TabIndex = 4;
            this.btnORDERSTATUS.Text = "ORDER STATUS";
            this.btnORDERSTATUS.Enabled = false;
            this.btnORDERSTATUS.Click += new System.EventHandler(this.btnORDERSTATUS_Click);
            // 
            // btnREPRINTBILL
            // 
            this.btnREPRINTBILL.Font = new System.Drawing.Font("Cambria", 11F, System.Drawing.FontStyle.Bold);
            this.btnREPRINTBILL.Location = new System.Drawing.Point(200, 250);
            this.btnREPRINTBILL.Name = "btnREPRINTBILL";
            this.btnREPRINTBILL.Size = new System.Drawing.Size(170, 35);
            this.btnREPRINTBILL.TabIndex = 5;
            this.btnREPRINTBILL.Text = "REPRINT BILL";
            this.btnREPRINTBILL.Enabled = false;
            this.btnREPRINTBILL.Click += new System.EventHandler(this.btnREPRINTBILL_Click);
            // 
            // LOGIN
            // 
            this.AcceptButton = this.btnLOGIN;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(390, 300);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lbluserlevel);
            this.Controls.Add(this.txtUSERNAME);
            this.Controls.Add(this.txtPASSWORD);
            this.Controls.Add(this.txtSESSION);
            this.Controls.Add(this.btnLOGIN);
            this.Controls.Add(this.btnORDERSTATUS);
            this.Controls.Add(this.btnREPRINTBILL);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LOGIN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LOGIN";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.Label lbluserlevel;
        private System.Windows.Forms.TextBox txtUSERNAME;
        private System.Windows.Forms.TextBox txtPASSWORD;
        private System.Windows.Forms.TextBox txtSESSION;
        private System.Windows.Forms.Button btnLOGIN;
        private System.Windows.Forms.Button btnORDERSTATUS;
        private System.Windows.Forms.Button btnREPRINTBILL;
    }
}
