/*
 * Form that collects a labour name with residential and commercial rand rates and saves them as a
 * new Labour_Rate through the cache connection, then closes. On Save, validation runs first; any
 * missing or non-numeric field stops the save and lists the problems in a message box.
 */
using System;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Construction
{
    public partial class NewLabourRate : Form
    {
        public NewLabourRate()
        {
            InitializeComponent();
        }

        private void btn_save_new_labour_Click(object sender, EventArgs e)
        {
            // An empty string from checkFields means every field passed; anything else is the list
            // of problems to show.
            string check = checkFields();
            if (check != "")
            {
                MessageBox.Show("Please enter the following data:\n" + check);
                return;
            }
            Labour_Rate newLabour = new Labour_Rate();
            newLabour.name = tb_labour_name.Text;
            newLabour.rate_res = Convert.ToDouble(tb_labour_rate_rands.Text);
            newLabour.rate_com = Convert.ToDouble(tb_labour_rate_comm_rands.Text);
            newLabour.deleted = "no";
            RaldeVikCache.getCache().connect.save(newLabour);
            Close();
        }

        /// <summary>
        /// Adds one entry per failing field: an empty field adds its name and a newline, and a
        /// non-numeric rate adds a message. The rate checks ask isNumeric for NumberStyles.Integer.
        /// </summary>
        private string checkFields()
        {
            string error = "";
            if (tb_labour_name.Text == "")
            {
                error += "Name" + Environment.NewLine;
            }
            if (tb_labour_rate_rands.Text == "")
            {
                error += "Rate R" + Environment.NewLine;
            }
            else if (!RaldeVikCache.getCache().RaldeVikWrapper.isNumeric(tb_labour_rate_rands.Text, System.Globalization.NumberStyles.Integer))
            {
                error += "Rate R: Needs to be a numeric value";
            }
            if (tb_labour_rate_comm_rands.Text == "")
            {
                error += "Com Rate R" + Environment.NewLine;
            }
            else if (!RaldeVikCache.getCache().RaldeVikWrapper.isNumeric(tb_labour_rate_comm_rands.Text, System.Globalization.NumberStyles.Integer))
            {
                error += "Com Rate R: Needs to be a numeric value";
            }
            return error;
        }
    }
}
