using System;
using System.Windows.Forms;

namespace AlbeRel
{
    public partial class Setting : Form
    {
        public Setting()
        {
            InitializeComponent();
        }

        private void save_Click(object sender, EventArgs e)
        {
            login n = new login();
            n.Create_schedule_file("", (int)hour.Value, "");
            Close();
        }
    }
}
