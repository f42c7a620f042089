/*
 * Drives Form1 from tests as a user would. Controls and state are reached through private instance
 * fields by reflection, and events are raised by invoking protected On* methods. Check clicks
 * btnCreate and returns the log file's lines. MakeDatabase prepares database files for the
 * database tests, and the static constructor adjusts PATH before any helper runs.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// 各个测试共用同一个日志文件，不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 身份证号校验.Tests
{
    //像用户一样操作 Form1：私有控件和字段通过反射取得
    static class FormDriver
    {
        //仓库里的 stubs 目录
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));

        static FormDriver()
        {
            // 记事本的替身 notepad.exe 在 stubs 里
            Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public static Form1 Show()
        {
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        public static T Get<T>(Form1 form, string name)
        {
            // GetField returns null for a misspelled or renamed field, and the call then throws
            // NullReferenceException. A wrong T throws InvalidCastException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Set(Form1 form, string name, object value)
        {
            typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        //引发控件的事件，如 OnClick、OnKeyPress
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        //单击开始校验，返回日志的各行
        public static string[] Check(Form1 form)
        {
            Get<Button>(form, "btnCreate").PerformClick();
            return File.ReadAllLines(Get<string>(form, "logPath"));
        }

        //用 SQL 脚本建一个新的 SQLite 文件，返回它的路径
        public static string MakeDatabase(string script)
        {
            // GetTempFileName creates an empty file with a unique name. The connection then opens
            // that path and runs the whole script as a single command.
            string path = Path.GetTempFileName();
            using (DbConnection connection = DbProviderFactories.GetFactory("Oracle.ManagedDataAccess.Client").CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + path;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = script;
                command.ExecuteNonQuery();
            }
            return path;
        }
    }
}
