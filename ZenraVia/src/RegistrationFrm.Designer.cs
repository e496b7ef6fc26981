namespace ZenraVia
{
    partial class RegistrationFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationFrm));
            this.lbKdnr = new System.Windows.Forms.Label();
            this.lbPkw = new System.Windows.Forms.Label();
            this.lbLkw = new System.Windows.Forms.Label();
            this.lbNutz = new System.Windows.Forms.Label();
            this.tbKdnr = new System.Windows.Forms.TextBox();
            this.tbPkw = new System.Windows.Forms.TextBox();
            this.tbLkw = new System.Windows.Forms.TextBox();
            this.tbNutz = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbKdnr
            // 
            this.lbKdnr.AutoSize = true;
            this.lbKdnr.BackColor = System.Drawing.Color.Transparent;
            this.lbKdnr.ForeColor = System.Drawing.Color.White;
            this.lbKdnr.Location = new System.Drawing.Point(12, 104);
            this.lbKdnr.Name = "lbKdnr";
            this.lbKdnr.Size = new System.Drawing.Size(81, 13);
            this.lbKdnr.TabIndex = 0;
            this.lbKdnr.Text = "Kundennummer";
            // 
            // lbPkw
            // 
            this.lbPkw.AutoSize = true;
            this.lbPkw.BackColor = System.Drawing.Color.Transparent;
            this.lbPkw.ForeColor = System.Drawing.Color.White;
            this.lbPkw.Location = new System.Drawing.Point(12, 130);
            this.lbPkw.Name = "lbPkw";
            this.lbPkw.Size = new System.Drawing.Size(28, 13);
            this.lbPkw.TabIndex = 1;
            this.lbPkw.Text = "Pkw";
            // 
            // lbLkw
            // 
            this.lbLkw.AutoSize = true;
            this.lbLkw.BackColor = System.Drawing.Color.Transparent;
            this.lbLkw.ForeColor = System.Drawing.Color.White;
            this.lbLkw.Location = new System.Drawing.Point(12, 156);
            this.lbLkw.Name = "lbLkw";
            this.lbLkw.Size = new System.Drawing.Size(27, 13);
            this.lbLkw.TabIndex = 2;
            this.lbLkw.Text = "Lkw";
            // 
            // lbNutz
            // 
            this.lbNutz.AutoSize = true;
            this.lbNutz.BackColor = System.Drawing.Color.Transparent;
            this.lbNutz.ForeColor = System.Drawing.Color.White;
            this.lbNutz.Location = new System.Drawing.Point(12, 182);
            this.lbNutz.Name = "lbNutz";
            this.lbNutz.Size = new System.Drawing.Size(29, 13);
            this.lbNutz.TabIndex = 3;
            this.lbNutz.Text = "Nutz";
            // 
            // tbKdnr
            // 
            this.tbKdnr.Location = new System.Drawing.Point(129, 101);
            this.tbKdnr.Name = "tbKdnr";
            this.tbKdnr.Size = new System.Drawing.Size(100, 20);
            this.tbKdnr.TabIndex = 4;
            // 
            // tbPkw
            // 
            this.tbPkw.Location = new System.Drawing.Point(129, 127);
            this.tbPkw.Name = "tbPkw";
            this.tbPkw.Size = new System.Drawing.Size(100, 20);
            this.tbPkw.TabIndex = 5;
            // 
            // tbLkw
            // 
            this.tbLkw.Location = new System.Drawing.Point(129, 153);
            this.tbLkw.Name = "tbLkw";
            this.tbLkw.Size = new System.Drawing.Size(100, 20);
            this.tbLkw.TabIndex = 6;
            // 
            // tbNutz
            // 
            this.tbNutz.Location = new System.Drawing.Point(129, 179);
            this.tbNutz.Name = "tbNutz";
            this.tbNutz.Size = new System.Drawing.Size(100, 20);
            this.tbNutz.TabIndex = 7;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(267, 177);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // RegistrationFrm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(354, 214);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbNutz);
            this.Controls.Add(this.tbLkw);
            this.Controls.Add(this.tbPkw);
            this.Controls.Add(this.tbKdnr);
            this.Controls.Add(this.lbNutz);
            this.Controls.Add(this.lbLkw);
            this.Controls.Add(this.lbPkw);
            this.Controls.Add(this.lbKdnr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RegistrationFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Registrierung";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbKdnr;
        private System.Windows.Forms.Label lbPkw;
        private System.Windows.Forms.Label lbLkw;
        private System.Windows.Forms.Label lbNutz;
        private System.Windows.Forms.TextBox tbKdnr;
        private System.Windows.Forms.TextBox tbPkw;
        private System.Windows.Forms.TextBox tbLkw;
        private System.Windows.Forms.TextBox tbNutz;
        private System.Windows.Forms.Button btnOk;
    }
}
