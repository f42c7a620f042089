/*
 * Checks ID card numbers, either typed one per line or read from a chosen table column, and writes
 * each failing number and its message to a text log that then opens in Notepad. Connecting lists
 * the tables, and choosing a table fills both column lists. The provider name tells SQL Server
 * from Oracle, which picks the catalog queries and how names are quoted. The Oracle owner is read
 * at connect time and reused for the column query, so connecting must come first.
 */
using Soubu.DbHelper;
using Soubu.Helper;
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace 身份证号校验
{
    public partial class Form1 : Form
    {
        //数据库连接配置
        ConnectionStringSettings conn = null;

        //数据库
        DbHelper db = null;

        //数据库的用户
        string userId = null;

        //日志文件的路径
        string logPath = null;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Reads the ConnStr config entry; every later database call depends on conn and db
            // being set here.
            conn = ConfigurationManager.ConnectionStrings["ConnStr"];
            db = new DbHelper(conn, 60);
            // The log sits beside the executable and is emptied at the start of each check.
            logPath = Path.Combine(Application.StartupPath, "idCardNumError.txt");
        }

        private void btnDatabase_Click(object sender, EventArgs e)
        {
            string[] connStrArray = conn.ConnectionString.Split(';');
            string sql = string.Empty;
            DbParameter[] dbParameters = new DbParameter[1];
            if ("System.Data.SqlClient".ToUpper() == conn.ProviderName.ToUpper())
            {
                // No parameter is needed here, but the one-slot array is still filled, with a
                // parameter whose name and value are empty.
                DbParameter emptyParameter = db.DbProvider.CreateParameter();
                emptyParameter.Value = string.Empty;
                emptyParameter.ParameterName = string.Empty;
                dbParameters[0] = emptyParameter;
                sql = "Select Table_Name From INFORMATION_SCHEMA.TABLES Order by Table_Name";
            }
            else if ("Oracle.ManagedDataAccess.Client".ToUpper() == conn.ProviderName.ToUpper())
            {
                // Takes the first piece starting with USER ID and keeps the trimmed text after
                // '=', so "User Id = abc" gives "abc".
                userId = connStrArray.Where(a => a.ToUpper().StartsWith("USER ID")).FirstOrDefault().Split('=')[1].Trim();
                sql = "Select Table_Name From ALL_Tables where Owner= :oracleUserName Order by Table_Name";

                DbParameter userNameParameter = db.DbProvider.CreateParameter();
                userNameParameter.Value = userId.ToUpper();
                userNameParameter.ParameterName = ":oracleUserName";
                dbParameters[0] = userNameParameter;
            }
            // A second connect lists the tables afresh instead of adding them again.
            cboTabName.Items.Clear();
            foreach (DataRow r in db.QueryDataTable(sql, dbParameters).Rows)
            {
                cboTabName.Items.Add(r[0]);
            }
            // Choosing the first table raises cboTabName_SelectedIndexChanged, which loads that
            // table's columns.
            cboTabName.SelectedIndex = 0;
        }

        private void cboTabName_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboShenFeZH.Items.Clear();
            cboQiTaZD.Items.Clear();
            string sql = string.Empty;

            DbParameter tableNameParameter = db.DbProvider.CreateParameter();
            tableNameParameter.Value = cboTabName.Text;
            tableNameParameter.ParameterName = db.ParamPrefix + "tableName";
            DbParameter[] dbParameters = new DbParameter[2];
            dbParameters[0] = tableNameParameter;
            if ("System.Data.SqlClient".ToUpper() == conn.ProviderName.ToUpper())
            {
                sql = "Select Column_Name From INFORMATION_SCHEMA.COLUMNS where Table_Name = @tableName";

                DbParameter emptyParameter = db.DbProvider.CreateParameter();
                emptyParameter.Value = string.Empty;
                emptyParameter.ParameterName = string.Empty;
                dbParameters[1] = emptyParameter;
            }
            else if ("Oracle.ManagedDataAccess.Client".ToUpper() == conn.ProviderName.ToUpper())
            {
                sql = "Select Column_Name From All_Tab_Columns where Table_Name = :tableName And Owner= :oracleUserName";
                DbParameter userNameParameter = db.DbProvider.CreateParameter();
                // userId was set by btnDatabase_Click, and the owner filter keeps out columns of
                // same-named tables owned by other users.
                userNameParameter.Value = userId.ToUpper();
                userNameParameter.ParameterName = ":oracleUserName";
                dbParameters[1] = userNameParameter;
            }

            // Each column goes into both lists, so the ID field and the identifying field are
            // picked from the same set.
            foreach (DataRow r in db.QueryDataTable(sql, dbParameters).Rows)
            {
                cboShenFeZH.Items.Add(r[0]);
                cboQiTaZD.Items.Add(r[0]);
            }
            cboShenFeZH.SelectedIndex = 0;
            cboQiTaZD.SelectedIndex = 0;
        }

        private void cbDataBase_Click(object sender, EventArgs e)
        {
            // Clicking either checkbox clears the other, so the two act as exclusive choices, and
            // it enables the check button, which starts out disabled.
            cbInput.Checked = false;
            cbDataBase.Checked = true;
            btnCreate.Enabled = true;
        }

        private void cbInput_Click(object sender, EventArgs e)
        {
            cbInput.Checked = true;
            cbDataBase.Checked = false;
            btnCreate.Enabled = true;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Truncates the log so it holds only this run's results.
            File.WriteAllText(logPath, string.Empty);
            if (cbInput.Checked)
            {
                VIdText();
            }
            if (cbDataBase.Checked)
            {
                VIdDataBase();
            }
            System.Diagnostics.Process.Start("notepad.exe", logPath);
        }

        private void VIdText()
        {
            SoubuHelper helper = new SoubuHelper();
            string inputIdCard = tboInput.Text;
            if (!string.IsNullOrWhiteSpace(inputIdCard))
            {
                // Stays true only if no line fails, and in that case a single completion line is
                // written.
                bool result = true;
                // Splitting on \r and \n both handles CRLF and bare LF line breaks. Blank lines are
                // skipped.
                string[] idCardArray = inputIdCard.Split('\r', '\n');
                foreach (var item in idCardArray)
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        string message = string.Empty;
                        // The trimmed number is checked but the line as typed is logged, and typed
                        // input has no identifying field, so the middle column is empty.
                        if (!helper.VIdCardNo(item.Trim(), out message))
                        {
                            result = false;
                            File.AppendAllText(logPath, string.Format("{0}\t{1}\t{2}\r\n", item, string.Empty, message));
                        }
                    }
                }
                if (result)
                {
                    File.AppendAllText(logPath, string.Format("{0}\t{1}\t{2}\r\n", string.Empty, string.Empty, "校验完成，全部校验通过"));
                }
            }
        }

        private void VIdDataBase()
        {
            // Selects the ID column, then the identifying column, which r[0] and r[1] below
            // follow.
            string sql = string.Format("select {0},{1} from {2}", QuoteName(cboShenFeZH.Text), QuoteName(cboQiTaZD.Text), QuoteName(cboTabName.Text));

            SoubuHelper helper = new SoubuHelper();

            foreach (DataRow r in db.QueryDataTable(sql, new DbParameter[0]).Rows)
            {
                // A missing ID is logged with its identifying value and a fixed message, without
                // calling the checker.
                if (r[0] == DBNull.Value || r[0] == null)
                {
                    File.AppendAllText(logPath, string.Format("{0}\t{1}\t{2}\r\n", string.Empty, (r[1] == DBNull.Value || r[1] == null ? string.Empty : r[1].ToString()), "身份证号为空"));
                    continue;
                }
                string message = string.Empty;
                // Line feeds inside the stored value are removed before trimming.
                if (!helper.VIdCardNo(r[0].ToString().Replace("\n", string.Empty).Trim(), out message))
                {
                    // Only failures are logged, and unlike typed input this path writes no
                    // completion line.
                    File.AppendAllText(logPath, string.Format("{0}\t{1}\t{2}\r\n", r[0], (r[1] == DBNull.Value || r[1] == null ? string.Empty : r[1].ToString()), message));
                }
            }
        }

        //按数据库类型为表名、字段名加上引号
        private string QuoteName(string name)
        {
            // Oracle names get double quotes with inner quotes doubled (a"b becomes "a""b"), and
            // any other provider gets brackets with ] doubled (a]b becomes [a]]b]).
            if ("Oracle.ManagedDataAccess.Client".ToUpper() == conn.ProviderName.ToUpper())
            {
                return "\"" + name.Replace("\"", "\"\"") + "\"";
            }
            return "[" + name.Replace("]", "]]") + "]";
        }

        private void tboInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+A arrives as character 1, and handling it here gives the multiline box
            // select-all.
            if (e.KeyChar == 1)
            {
                ((TextBox)sender).SelectAll();
                e.Handled = true;
            }
        }
    }
}
