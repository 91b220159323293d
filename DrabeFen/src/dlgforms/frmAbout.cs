/*
 * About box; lblApp and lblVersion are public and get no text here.
 */
using System.Windows.Forms;

namespace DrabeFen.dlgforms {
    public partial class frmAbout : Form {
        public frmAbout() {
            InitializeComponent();
        }
    }
}
