using System.Windows.Forms;

namespace shadowcut
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }
    }
}
