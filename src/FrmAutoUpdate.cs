/*
 * Holds the state for a file update dialog: version strings, byte counters, a file list and a
 * download thread. Closing the form tries to stop that thread before it goes away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using LibUtil;

namespace ObvoVio
{
    public class FrmAutoUpdate : Form
    {
        string m_strLocalVer;
        string m_strServerVer;

        int m_AllFileSize;
        int m_downingFileSize;
        int m_downedFileSize;
        Thread DownThread;
        private string[] m_Files = null;
        private int m_intFilesCount = 0;
        private IContainer components = null;
        public FrmAutoUpdate()
        {
            InitializeComponent();
        }

        private void FrmAutoUpdate_Load(object sender, EventArgs e)
        {

        }

        private void FrmAutoUpdate_FormClosing(object sender,FormClosingEventArgs e)
        {
            try
            {
                // Any exception thrown by the abort is swallowed, so the form always goes on to
                // close.
                DownThread.Abort();
            }
            catch
            { 

            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // FrmAutoUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 338);          
            this.Name = "FrmAutoUpdate";
            this.Text = "FrmAutoUpdate";
            this.Load += new System.EventHandler(this.FrmAutoUpdate_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutoUpdate_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
