/*
 * Fills three list controls from one Master table on the first load. Each control's enum value
 * selects rows by Type, and each row's Title becomes the shown text and its Id the item value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace GenericUIList
{
    public enum Types
    {
        NativePlace = 1,
        Hobby = 2,
        Gender = 3
    }
    public partial class _Default : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Skipping postbacks means the three queries run once per page visit, not on every
            // submit.
            if (!Page.IsPostBack)
            {
                PopulateUIList(ddlNativePlace, Types.NativePlace);
                PopulateUIList(chkHobbies, Types.Hobby);
                PopulateUIList(rbGender, Types.Gender);
            }
        }

        /// <summary>
        /// A drop-down, check box list and radio list share this one query and binding path, with a
        /// new connection opened and disposed on each call.
        /// </summary>
        public void PopulateUIList<T>(T list,Types type) where T:ListControl
        {
            string strConnString = ConfigurationManager.ConnectionStrings["genericConn"].ConnectionString;
            using (SqlConnection con = new SqlConnection(strConnString))
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                string strQuery = "Select Id,Title from Master Where Type = @type";
                using (SqlCommand cmd = new SqlCommand(strQuery, con))
                {
                    cmd.Parameters.Add(new SqlParameter("@type", (int)type));
                    DataTable dt = new DataTable();
                    IDataReader rdr = cmd.ExecuteReader();
                    // Load reads the reader to its end, so the control binds to a disconnected
                    // table.
                    dt.Load(rdr);
                    list.DataSource = dt;
                    list.DataTextField = "Title";
                    list.DataValueField = "Id";
                    list.SelectedIndex = 0;
                    list.DataBind();
                }

            }
        }

    }
}
