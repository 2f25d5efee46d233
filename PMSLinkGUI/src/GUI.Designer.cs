using PMSLink_Service;

namespace PMSLinkGUI
{
    partial class GUI
    {
        private ServiceManager _serviceManager = new ServiceManager();
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberare le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menu_SystemTry = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_StartStop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Monitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonWizard = new System.Windows.Forms.Button();
            this.notifyIcon_SystemTry = new System.Windows.Forms.NotifyIcon(this.components);
            this.radioButton_DarkIcon = new System.Windows.Forms.RadioButton();
            this.radioButton_GreenIcon = new System.Windows.Forms.RadioButton();
            this.radioButton_RedIcon = new System.Windows.Forms.RadioButton();
            this.radioButton_YellowIcon = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonMonitor = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.timerUpdateServiceStatus = new System.Windows.Forms.Timer(this.components);
            this.menu_SystemTry.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_SystemTry
            // 
            this.menu_SystemTry.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.menu_SystemTry.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Config,
            this.menuItem_StartStop,
            this.menuItem_Monitor,
            this.menuItem_About,
            this.toolStripSeparator1,
            this.menuItem_Exit});
            this.menu_SystemTry.Name = "contextMenuStrip1";
            this.menu_SystemTry.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menu_SystemTry.Size = new System.Drawing.Size(293, 120);
            // 
            // menuItem_Config
            // 
            this.menuItem_Config.Name = "menuItem_Config";
            this.menuItem_Config.Size = new System.Drawing.Size(292, 22);
            this.menuItem_Config.Text = "$Configura";
            this.menuItem_Config.Click += new System.EventHandler(this.menuItem_Config_Click);
            // 
            // menuItem_StartStop
            // 
            this.menuItem_StartStop.Name = "menuItem_StartStop";
            this.menuItem_StartStop.Size = new System.Drawing.Size(292, 22);
            this.menuItem_StartStop.Text = "$Avvia/Interrompi";
            this.menuItem_StartStop.Click += new System.EventHandler(this.menuItem_StartStop_Click);
            // 
            // menuItem_Monitor
            // 
            this.menuItem_Monitor.Name = "menuItem_Monitor";
            this.menuItem_Monitor.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control))));
            this.menuItem_Monitor.Size = new System.Drawing.Size(292, 22);
            this.menuItem_Monitor.Text = "$Visualizzatore eventi";
            this.menuItem_Monitor.Visible = false;
            this.menuItem_Monitor.Click += new System.EventHandler(this.menuItem_Monitor_Click);
            // 
            // menuItem_About
            // 
            this.menuItem_About.Name = "menuItem_About";
            this.menuItem_About.Size = new System.Drawing.Size(292, 22);
            this.menuItem_About.Text = "$Informazioni su PMS Link";
            this.menuItem_About.Click += new System.EventHandler(this.menuItem_About_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(289, 6);
            // 
            // menuItem_Exit
            // 
            this.menuItem_Exit.Name = "menuItem_Exit";
            this.menuItem_Exit.Size = new System.Drawing.Size(292, 22);
            this.menuItem_Exit.Text = "$Uscita";
            this.menuItem_Exit.Click += new System.EventHandler(this.menuItem_Exit_Click);
            // 
            // buttonWizard
            // 
            this.buttonWizard.Location = new System.Drawing.Point(16, 8);
            this.buttonWizard.Name = "buttonWizard";
            this.buttonWizard.Size = new System.Drawing.Size(104, 23);
            this.buttonWizard.TabIndex = 0;
            this.buttonWizard.Text = "Wizard";
            this.buttonWizard.UseVisualStyleBackColor = true;
            this.buttonWizard.Click += new System.EventHandler(this.buttonWizard_Click);
            // 
            // notifyIcon_SystemTry
            // 
            this.notifyIcon_SystemTry.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon_SystemTry.BalloonTipText = "BallonTipText Sample";
            this.notifyIcon_SystemTry.BalloonTipTitle = "BallonTipTitle Sample";
            this.notifyIcon_SystemTry.ContextMenuStrip = this.menu_SystemTry;
            this.notifyIcon_SystemTry.Icon = global::PMSLinkGUI.Properties.Resources.DarkIcon;
            this.notifyIcon_SystemTry.Text = "Test text SystemTryNotify";
            this.notifyIcon_SystemTry.Visible = true;
            this.notifyIcon_SystemTry.Click += new System.EventHandler(this.SystemTryNotify_Click);
            this.notifyIcon_SystemTry.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_SystemTry_MouseDoubleClick);
            // 
            // radioButton_DarkIcon
            // 
            this.radioButton_DarkIcon.AutoSize = true;
            this.radioButton_DarkIcon.Location = new System.Drawing.Point(16, 32);
            this.radioButton_DarkIcon.Name = "radioButton_DarkIcon";
            this.radioButton_DarkIcon.Size = new System.Drawing.Size(68, 17);
            this.radioButton_DarkIcon.TabIndex = 0;
            this.radioButton_DarkIcon.TabStop = true;
            this.radioButton_DarkIcon.Text = "DarkIcon";
            this.radioButton_DarkIcon.UseVisualStyleBackColor = true;
            this.radioButton_DarkIcon.CheckedChanged += new System.EventHandler(this.radioButton_DarkIcon_CheckedChanged);
            // 
            // radioButton_GreenIcon
            // 
            this.radioButton_GreenIcon.AutoSize = true;
            this.radioButton_GreenIcon.Location = new System.Drawing.Point(16, 56);
            this.radioButton_GreenIcon.Name = "radioButton_GreenIcon";
            this.radioButton_GreenIcon.Size = new System.Drawing.Size(75, 17);
            this.radioButton_GreenIcon.TabIndex = 1;
            this.radioButton_GreenIcon.TabStop = true;
            this.radioButton_GreenIcon.Text = "GreenIcon";
            this.radioButton_GreenIcon.UseVisualStyleBackColor = true;
            this.radioButton_GreenIcon.CheckedChanged += new System.EventHandler(this.radioButton_GreenIcon_CheckedChanged);
            // 
            // radioButton_RedIcon
            // 
            this.radioButton_RedIcon.AutoSize = true;
            this.radioButton_RedIcon.Location = new System.Drawing.Point(16, 80);
            this.radioButton_RedIcon.Name = "radioButton_RedIcon";
            this.radioButton_RedIcon.Size = new System.Drawing.Size(65, 17);
            this.radioButton_RedIcon.TabIndex = 2;
            this.radioButton_RedIcon.TabStop = true;
            this.radioButton_RedIcon.Text = "RedIcon";
            this.radioButton_RedIcon.UseVisualStyleBackColor = true;
            this.radioButton_RedIcon.CheckedChanged += new System.EventHandler(this.radioButton_RedIcon_CheckedChanged);
            // 
            // radioButton_YellowIcon
            // 
            this.radioButton_YellowIcon.AutoSize = true;
            this.radioButton_YellowIcon.Location = new System.Drawing.Point(16, 104);
            this.radioButton_YellowIcon.Name = "radioButton_YellowIcon";
            this.radioButton_YellowIcon.Size = new System.Drawing.Size(76, 17);
            this.radioButton_YellowIcon.TabIndex = 3;
            this.radioButton_YellowIcon.TabStop = true;
            this.radioButton_YellowIcon.Text = "YellowIcon";
            this.radioButton_YellowIcon.UseVisualStyleBackColor = true;
            this.radioButton_YellowIcon.CheckedChanged += new System.EventHandler(this.radioButton_YellowIcon_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_DarkIcon);
            this.groupBox1.Controls.Add(this.radioButton_YellowIcon);
            this.groupBox1.Controls.Add(this.radioButton_GreenIcon);
            this.groupBox1.Controls.Add(this.radioButton_RedIcon);
            this.groupBox1.Location = new System.Drawing.Point(16, 160);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(104, 136);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "System try Icon";
            this.groupBox1.Visible = false;
            // 
            // buttonMonitor
            // 
            this.buttonMonitor.Location = new System.Drawing.Point(16, 40);
            this.buttonMonitor.Name = "buttonMonitor";
            this.buttonMonitor.Size = new System.Drawing.Size(104, 23);
            this.buttonMonitor.TabIndex = 2;
            this.buttonMonitor.Text = "Monitor";
            this.buttonMonitor.UseVisualStyleBackColor = true;
            this.buttonMonitor.Click += new System.EventHandler(this.buttonMonitor_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Location = new System.Drawing.Point(16, 72);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(104, 23);
            this.buttonAbout.TabIndex = 3;
            this.buttonAbout.Text = "About";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // timerUpdateServiceStatus
            // 
            this.timerUpdateServiceStatus.Interval = 5000;
            this.timerUpdateServiceStatus.Tick += new System.EventHandler(this.timerUpdateServiceStatus_Tick);
            // 
            // GUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(133, 107);
            this.Controls.Add(this.buttonAbout);
            this.Controls.Add(this.buttonMonitor);
            this.Controls.Add(this.buttonWizard);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "GUI";
            this.ShowInTaskbar = false;
            this.Text = "PMSLink_Monitor";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.PMSLink_GUI_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PMSLink_GUI_FormClosing);
            this.menu_SystemTry.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonWizard;
        private System.Windows.Forms.ContextMenuStrip menu_SystemTry;
        private System.Windows.Forms.NotifyIcon notifyIcon_SystemTry;
        private System.Windows.Forms.RadioButton radioButton_DarkIcon;
        private System.Windows.Forms.RadioButton radioButton_GreenIcon;
        private System.Windows.Forms.RadioButton radioButton_RedIcon;
        private System.Windows.Forms.RadioButton radioButton_YellowIcon;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Config;
        private System.Windows.Forms.ToolStripMenuItem menuItem_StartStop;
        private System.Windows.Forms.ToolStripMenuItem menuItem_About;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Monitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Timer timerUpdateServiceStatus;

    }
}
