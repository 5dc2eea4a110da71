using System.Configuration;
using System.Data;
using MySqlConnector;

namespace ZENVAREX_General_System
{
    /// <summary>
    /// Sunucudaki PlugIn veritabanı. Bağlantı App.config içindeki "ZENVAREX" bağlantı cümlesinden.
    /// </summary>
    public class Database
    {
        private readonly MySqlConnection conn;

        /// <param name="pbConnectNow">true: bağlantı hemen açılır, yoksa ilk sorguda.</param>
        public Database(bool pbConnectNow)
        {
            this.conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["ZENVAREX"].ConnectionString);
            if (pbConnectNow)
            {
                try { this.conn.Open(); }
                catch (MySqlException) { }
            }
        }

        /// <summary>
        /// Sorgunun satırları; sunucuya ulaşılamazsa boş tablo.
        /// </summary>
        public DataTable GetDataTable(string pstrSQL)
        {
            DataTable dt = new DataTable();
            try
            {
                if (this.conn.State != ConnectionState.Open)
                    this.conn.Open();
                new MySqlDataAdapter(pstrSQL, this.conn).Fill(dt);
            }
            catch (MySqlException) { }
            return dt;
        }
    }
}
