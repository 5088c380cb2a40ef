using MySql.Data.MySqlClient;
using System;
using System.IO;

namespace RaldeVik.Tests
{
    /// <summary>
    /// Points the program's settings at a test database (RALDEVIK_TEST_DB, default raldevik_test) on
    /// the private MariaDB instance that tests/run.sh starts, and recreates it from db/schema.sql.
    /// </summary>
    static class TestDb
    {
        public static string Name
        {
            get { return Environment.GetEnvironmentVariable("RALDEVIK_TEST_DB") ?? "raldevik_test"; }
        }

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (dir != null && !File.Exists(Path.Combine(dir, "db", "schema.sql")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                return dir;
            }
        }

        /// <summary>Drops and recreates the test database with every table empty.</summary>
        public static void Reset()
        {
            Properties.Settings settings = Properties.Settings.Default;
            settings.server = "127.0.0.1";
            settings["database"] = Name;
            string schema = File.ReadAllText(Path.Combine(Root, "db", "schema.sql"));
            Execute("DROP DATABASE IF EXISTS `" + Name + "`; CREATE DATABASE `" + Name + "`; USE `" + Name + "`; " + schema);
        }

        public static void Execute(string sql)
        {
            Properties.Settings settings = Properties.Settings.Default;
            string cs = "Server=127.0.0.1;Port=" + settings.port + ";User ID=" + settings.user + ";Password=" + settings.password + ";SslMode=None;AllowUserVariables=true";
            using (MySqlConnection connection = new MySqlConnection(cs))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }
    }
}
