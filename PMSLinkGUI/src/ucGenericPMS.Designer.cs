namespace PMSLinkGUI
{
    partial class ucGenericPMS
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_txtPortaGenericPMS = new ZenvilixLibrary.NumericTextBox();
            this.m_txtGenericoIP = new ZenvilixLibrary.ucIPAddess();
            this.m_lblGenericoPMS = new System.Windows.Forms.Label();
            this.m_lblPortaGenericoPMS = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_txtPortaGenericPMS
            // 
            this.m_txtPortaGenericPMS.DecimalValue = false;
            this.m_txtPortaGenericPMS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPortaGenericPMS.ImeMode = System.Windows.Forms.ImeMode.On;
            this.m_txtPortaGenericPMS.Location = new System.Drawing.Point(265, 48);
            this.m_txtPortaGenericPMS.MaxIntValue = int.MaxValue;
            this.m_txtPortaGenericPMS.MaxLength = 12;
            this.m_txtPortaGenericPMS.MaxNumDecimal = 0;
            this.m_txtPortaGenericPMS.Name = "m_txtPortaGenericPMS";
            this.m_txtPortaGenericPMS.Size = new System.Drawing.Size(56, 21);
            this.m_txtPortaGenericPMS.TabIndex = 14;
            this.m_txtPortaGenericPMS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_txtPortaGenericPMS.TextChanged += new System.EventHandler(this.m_txtPortaGenericPMS_TextChanged);
            // 
            // m_txtGenericoIP
            // 
            this.m_txtGenericoIP.BackColor = System.Drawing.SystemColors.Control;
            this.m_txtGenericoIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.m_txtGenericoIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtGenericoIP.Location = new System.Drawing.Point(193, 20);
            this.m_txtGenericoIP.Margin = new System.Windows.Forms.Padding(0);
            this.m_txtGenericoIP.MinimumSize = new System.Drawing.Size(104, 24);
            this.m_txtGenericoIP.Name = "m_txtGenericoIP";
            this.m_txtGenericoIP.Size = new System.Drawing.Size(136, 24);
            this.m_txtGenericoIP.TabIndex = 13;
            this.m_txtGenericoIP.Text = "255.255.255.255";
            this.m_txtGenericoIP.TextChanged += new System.EventHandler(this.m_txtGenericoIP_TextChanged);
            // 
            // m_lblGenericoPMS
            // 
            this.m_lblGenericoPMS.AutoSize = true;
            this.m_lblGenericoPMS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblGenericoPMS.Location = new System.Drawing.Point(20, 24);
            this.m_lblGenericoPMS.Name = "m_lblGenericoPMS";
            this.m_lblGenericoPMS.Size = new System.Drawing.Size(137, 13);
            this.m_lblGenericoPMS.TabIndex = 16;
            this.m_lblGenericoPMS.Text = "$Indirizzo IP generico PMS:";
            // 
            // m_lblPortaGenericoPMS
            // 
            this.m_lblPortaGenericoPMS.AutoSize = true;
            this.m_lblPortaGenericoPMS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPortaGenericoPMS.Location = new System.Drawing.Point(20, 52);
            this.m_lblPortaGenericoPMS.Name = "m_lblPortaGenericoPMS";
            this.m_lblPortaGenericoPMS.Size = new System.Drawing.Size(127, 13);
            this.m_lblPortaGenericoPMS.TabIndex = 15;
            this.m_lblPortaGenericoPMS.Text = "$Porta del generico PMS:";
            // 
            // ucGenericPMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_txtPortaGenericPMS);
            this.Controls.Add(this.m_txtGenericoIP);
            this.Controls.Add(this.m_lblGenericoPMS);
            this.Controls.Add(this.m_lblPortaGenericoPMS);
            this.Name = "ucGenericPMS";
            this.Size = new System.Drawing.Size(496, 248);
            this.Load += new System.EventHandler(this.ucGenericPMS_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZenvilixLibrary.NumericTextBox m_txtPortaGenericPMS;
        private ZenvilixLibrary.ucIPAddess m_txtGenericoIP;
        private System.Windows.Forms.Label m_lblGenericoPMS;
        private System.Windows.Forms.Label m_lblPortaGenericoPMS;
    }
}
