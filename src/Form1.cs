using System;
using System.IO;
using System.Windows.Forms;

namespace Chrome_Canary_x86_Launcher
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Program.Main reads Profile.txt right after this window closes, so it is written however
        // the window closes. The options get no trailing newline: Main appends the caller's arguments.
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            File.WriteAllText(Application.StartupPath + @"\Chrome Canary x86\Profile.txt",
                radioButtonPortable.Checked ? "--user-data-dir=\"profile\"" : "");
        }
    }
}
