/*
 * Runs parameterised queries through whichever ADO.NET provider the connection settings name, and
 * returns the results as a DataTable. The constructor resolves the provider factory and the
 * parameter prefix once. Each QueryDataTable call then opens its own connection and builds a
 * command with the stored timeout. A data adapter fills a new table from that command, and the
 * adapter, command and connection are disposed before the table is returned.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Soubu.DbHelper
{
    public class DbHelper
    {
        //数据库连接字符串
        private string connectionString = null;

        //命令超时的秒数
        private int timeout = 0;

        //数据库提供程序的工厂，用来创建连接、参数和适配器
        public DbProviderFactory DbProvider { get; private set; }

        //参数名前缀，Oracle为":"，其它为"@"
        public string ParamPrefix { get; private set; }

        public DbHelper(ConnectionStringSettings settings, int timeout)
        {
            DbProvider = DbProviderFactories.GetFactory(settings.ProviderName);
            // Both sides are upper-cased before comparing, so a provider name in any letter case
            // gets ":". Every other provider name gets "@".
            ParamPrefix = "Oracle.ManagedDataAccess.Client".ToUpper() == settings.ProviderName.ToUpper() ? ":" : "@";
            connectionString = settings.ConnectionString;
            this.timeout = timeout;
        }

        //执行查询，返回结果表；没有参数名的参数是占位的，不传给数据库
        public DataTable QueryDataTable(string sql, DbParameter[] parameters)
        {
            DataTable table = new DataTable();
            using (DbConnection connection = DbProvider.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.CommandTimeout = timeout;
                    // parameters must not be null, because foreach would throw; pass an empty
                    // array for a query without parameters. Entries with a null or empty name are
                    // skipped here, so they never reach the provider.
                    foreach (DbParameter parameter in parameters)
                    {
                        if (!string.IsNullOrEmpty(parameter.ParameterName))
                        {
                            command.Parameters.Add(parameter);
                        }
                    }
                    using (DbDataAdapter adapter = DbProvider.CreateDataAdapter())
                    {
                        adapter.SelectCommand = command;
                        adapter.Fill(table);
                    }
                }
            }
            return table;
        }
    }
}
