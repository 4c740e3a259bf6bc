using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace telroNo
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                LoadLog(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Reads the log one entry at a time and shows every decoded entry, replacing the text of
        /// any log opened before.
        /// </summary>
        internal void LoadLog(string fileName)
        {
            StringBuilder text = new StringBuilder();
            using (StreamReader reader = new StreamReader(fileName))
            {
                LogEntry entry = new LogEntry();
                while (entry.ReadLogEntry(reader))
                {
                    text.AppendLine(entry.ToString());
                    entry = new LogEntry();
                }
            }
            logTextBox.Text = text.ToString();
        }
    }
}
