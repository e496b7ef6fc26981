/*
 * A dialog whose four labels and four text boxes are exposed through read-only properties for
 * other code to use; Ok, also triggered by Enter, closes it with DialogResult.OK.
 */
using System.Windows.Forms;

namespace ZenraVia
{
    public partial class RegistrationFrm : Form
    {
        public RegistrationFrm()
        {
            InitializeComponent();
        }

        public Label Kdnr { get { return lbKdnr; } }
        public Label Pkw { get { return lbPkw; } }
        public Label Lkw { get { return lbLkw; } }
        public Label Nutz { get { return lbNutz; } }

        /// <summary>
        /// Each getter returns the form's own control, so reading or setting its Text works
        /// directly on the dialog.
        /// </summary>
        public TextBox KdnrInput { get { return tbKdnr; } }
        public TextBox PkwInput { get { return tbPkw; } }
        public TextBox LkwInput { get { return tbLkw; } }
        public TextBox NutzInput { get { return tbNutz; } }
    }
}
