/*
 * Shows the log entries of the link in a read-only grid whose rows grow to fit wrapped text, and
 * keeps that grid current. On load the grid is filled and a watch is started with the handler held
 * in a field, and closing the form stops the watch with that same handler. Each new entry posts a
 * full re-read of the log to the window's thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using PMSLinkLibrary;

namespace PMSLinkGUI
{
    /// <summary>
    /// Event viewer: the PMS Link entries of the event log in a grid, read again whenever an entry
    /// is written while the window is open.
    /// </summary>
    public class Monitor : Form
    {
        private DataGridView dataGridViewLog;
        private Button buttonClose;
        /// <summary>
        /// Created once in the constructor, so the same instance is passed when starting and when
        /// stopping the watch.
        /// </summary>
        private EntryWrittenEventHandler _entryWritten;

        public Monitor()
        {
            InitializeComponent();
            _entryWritten = new EntryWrittenEventHandler(PMSLinkLog_EntryWritten);
        }

        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.dataGridViewLog = new DataGridView();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // dataGridViewLog
            // 
            this.dataGridViewLog.AllowUserToAddRows = false;
            this.dataGridViewLog.AllowUserToDeleteRows = false;
            this.dataGridViewLog.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewLog.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewLog.Location = new Point(8, 8);
            this.dataGridViewLog.Name = "dataGridViewLog";
            this.dataGridViewLog.ReadOnly = true;
            this.dataGridViewLog.Size = new Size(624, 384);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(557, 400);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 0;
            // 
            // Monitor
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(640, 432);
            this.Controls.Add(this.dataGridViewLog);
            this.Controls.Add(this.buttonClose);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "Monitor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Monitor_Load);
            this.FormClosing += new FormClosingEventHandler(this.Monitor_FormClosing);
            this.ResumeLayout(false);
        }

        //---------------------------------------------------------------------
        private void Monitor_Load(object sender, EventArgs e)
        {
            this.Text = clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_MONITOR");
            this.buttonClose.Text = clsResourcePMSLink.GetString("IDS_CMD_CHIUDI");
            PMSLinkEventLog.Read(ref dataGridViewLog);
            PMSLinkEventLog.StartWatchPMSLinkLog(ref _entryWritten);
        }

        private void Monitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            PMSLinkEventLog.StopWatchPMSLinkLog(_entryWritten);
        }

        /// <summary>
        /// Raised on another thread, so the grid is read again on the window's own.
        /// </summary>
        private void PMSLinkLog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            // Skips the refresh when the window has no handle yet or no longer has one, since
            // BeginInvoke needs a handle to post to.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(RefreshLog));
            }
        }

        private void RefreshLog()
        {
            PMSLinkEventLog.Read(ref dataGridViewLog);
        }
    }
}
