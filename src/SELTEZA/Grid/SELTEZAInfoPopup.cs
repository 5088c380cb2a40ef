using System.Windows.Forms;

namespace SELTEZA.Grid
{
    /// <summary>
    /// The grid's hover pop-up: a small borderless window with one label that shows the cells of
    /// the row under the mouse. It is shown without taking the focus from the grid.
    /// </summary>
    public partial class SELTEZAInfoPopup : Form
    {
        public SELTEZAInfoPopup()
        {
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void setText(string text)
        {
            lblInfo.Text = text;
        }
    }
}
