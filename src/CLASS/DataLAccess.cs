using System.Configuration;
using System.Data.SqlClient;

namespace AYURVEDA.CLASS
{
    /// <summary>
    /// Builds the program's SqlConnection from the "AYURVEDA" connection string in its config file.
    /// </summary>
    public class DataLAccess
    {
        public SqlConnection SqlCon;

        public void CreateConnection()
        {
            SqlCon = new SqlConnection(ConfigurationManager.ConnectionStrings["AYURVEDA"].ConnectionString);
        }
    }
}
