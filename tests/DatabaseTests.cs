/*
 * Runs the form's database mode end to end. SqlServerStandIn is shared by SqlServerTests as an
 * xUnit class fixture: it builds a database file with awkward quoted names and starts sqlserver.py
 * on port 14331 for that class's lifetime. The tests click the form's controls and compare the log
 * lines with the expected text. OracleTests builds its own database from sample.sql and replaces
 * the form's private conn and db fields before connecting. Each log line holds the ID value, the
 * selected extra column and the reason, separated by tabs.
 */
using Soubu.DbHelper;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace 身份证号校验.Tests
{
    //SQL Server 替身，监听 tests/App.config 里 ConnStr 的端口
    public class SqlServerStandIn : IDisposable
    {
        //替身的进程
        private Process server = null;

        public SqlServerStandIn()
        {
            // Table and column names contain spaces and ']', and one row has a null ID. The tests
            // below expect these names back unchanged and the null row logged with an empty
            // number.
            string db = FormDriver.MakeDatabase("create table 其它 (编号 text); create table \"人员 ]表\" (\"身份 ]证号\" text, \"姓 名\" text);"
                + " insert into \"人员 ]表\" values ('11010519491231002X', '张三'), ('440304199001011234', '赵六'), (null, '吴十');");
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(FormDriver.Stubs, "sqlserver.py") + "\" \"" + db + "\" 14331") { UseShellExecute = false });
            // Polls until the port accepts a TCP connection, at most 100 tries 100 ms apart, which
            // is about 10 seconds. If the port never accepts, the constructor still returns
            // without error.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("localhost", 14331))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // Runs once, after the last test of the class, when xUnit disposes the fixture.
            server.Kill();
        }
    }

    public class SqlServerTests : IClassFixture<SqlServerStandIn>
    {
        [Fact]
        public void ConnectListsTablesInOrderAndTheFirstTablesColumns()
        {
            using (Form1 form = FormDriver.Show())
            {
                FormDriver.Get<Button>(form, "btnDatabase").PerformClick();
                // After a second click the lists must hold exactly the same entries, with no
                // duplicates.
                FormDriver.Get<Button>(form, "btnDatabase").PerformClick();
                Assert.Equal(new[] { "人员 ]表", "其它" }, FormDriver.Get<ComboBox>(form, "cboTabName").Items.Cast<string>());
                Assert.Equal("人员 ]表", FormDriver.Get<ComboBox>(form, "cboTabName").Text);
                Assert.Equal(new[] { "身份 ]证号", "姓 名" }, FormDriver.Get<ComboBox>(form, "cboShenFeZH").Items.Cast<string>());
                Assert.Equal(new[] { "身份 ]证号", "姓 名" }, FormDriver.Get<ComboBox>(form, "cboQiTaZD").Items.Cast<string>());
            }
        }

        [Fact]
        public void DatabaseCheckLogsFailingNumbersWithTheirIdentifier()
        {
            using (Form1 form = FormDriver.Show())
            {
                FormDriver.Get<Button>(form, "btnDatabase").PerformClick();
                // Index 1 is the "姓 名" column, so its value becomes the middle field of each line.
                // The first row is valid and produces no line.
                FormDriver.Get<ComboBox>(form, "cboQiTaZD").SelectedIndex = 1;
                FormDriver.Raise(FormDriver.Get<CheckBox>(form, "cbDataBase"), "OnClick", EventArgs.Empty);
                Assert.Equal(new[] { "440304199001011234\t赵六\t身份证号校验码错误", "\t吴十\t身份证号为空" }, FormDriver.Check(form));
            }
        }
    }

    public class OracleTests
    {
        [Fact]
        public void ConnectListsTheOwnersTablesAndDatabaseCheckLogsFailures()
        {
            string db = FormDriver.MakeDatabase(File.ReadAllText(Path.Combine(FormDriver.Stubs, "sample.sql")));
            using (Form1 form = FormDriver.Show())
            {
                // This provider name makes the new DbHelper use ":" as its parameter prefix.
                // Setting both fields replaces whatever connection and helper the form already
                // holds.
                ConnectionStringSettings conn = new ConnectionStringSettings("ConnStr", "User Id=idcard;Data Source=" + db, "Oracle.ManagedDataAccess.Client");
                FormDriver.Set(form, "conn", conn);
                FormDriver.Set(form, "db", new DbHelper(conn, 60));
                FormDriver.Get<Button>(form, "btnDatabase").PerformClick();
                Assert.Equal(new[] { "人员" }, FormDriver.Get<ComboBox>(form, "cboTabName").Items.Cast<string>());
                Assert.Equal(new[] { "身份证号", "姓名" }, FormDriver.Get<ComboBox>(form, "cboShenFeZH").Items.Cast<string>());
                FormDriver.Get<ComboBox>(form, "cboQiTaZD").SelectedIndex = 1;
                FormDriver.Raise(FormDriver.Get<CheckBox>(form, "cbDataBase"), "OnClick", EventArgs.Empty);
                string[] expected =
                {
                    "440304199001011234\t赵六\t身份证号校验码错误",
                    "11010519491231002\t钱七\t身份证号长度错误",
                    "990105194912310023\t孙八\t身份证号地区码错误",
                    "110105194913310021\t周九\t身份证号出生日期错误",
                    "\t吴十\t身份证号为空",
                };
                Assert.Equal(expected, FormDriver.Check(form));
            }
        }
    }
}
