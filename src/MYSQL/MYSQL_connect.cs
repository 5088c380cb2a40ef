using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace RaldeVik.MYSQL
{
    /// <summary>
    /// Maps the data classes in RaldeVik.Objects to their tables: the table is the class name in
    /// lower case and the columns are the public properties. Every call opens its own connection,
    /// so results can be walked while other calls run.
    /// </summary>
    class MYSQL_connect
    {
        /// <summary>
        /// Built on every call, so a server address saved after start-up is used at once.
        /// </summary>
        private string connectionString()
        {
            Properties.Settings settings = Properties.Settings.Default;
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = settings.server;
            builder.Port = uint.Parse(settings.port);
            builder.Database = settings.database;
            builder.UserID = settings.user;
            builder.Password = settings.password;
            builder.SslMode = MySqlSslMode.None;
            builder.CharacterSet = "utf8";
            builder.ConnectionTimeout = 5;
            return builder.ConnectionString;
        }

        public bool testConnection()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString()))
                {
                    connection.Open();
                    connection.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string table(object template)
        {
            return "`" + template.GetType().Name.ToLowerInvariant() + "`";
        }

        private static List<PropertyInfo> columns(Type type)
        {
            List<PropertyInfo> list = new List<PropertyInfo>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    list.Add(property);
            }
            return list;
        }

        private object scalar(string sql)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString()))
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand(sql, connection))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// The where fragment is appended as the caller wrote it (it may hold OR, ORDER BY or LIMIT).
        /// Columns without a property are skipped; NULL comes back as "" for strings and 0 for numbers.
        /// Values named in the fragment (@name) are passed as parameters.
        /// </summary>
        public ArrayList retrieveAll(object template, string where, params MySqlParameter[] parameters)
        {
            Type type = template.GetType();
            Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo property in columns(type))
                properties[property.Name] = property;
            ArrayList list = new ArrayList();
            using (MySqlConnection connection = new MySqlConnection(connectionString()))
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand("SELECT * FROM " + table(template) + " " + where, connection))
                {
                    foreach (MySqlParameter parameter in parameters)
                        command.Parameters.Add((MySqlParameter)((ICloneable)parameter).Clone());
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            object row = Activator.CreateInstance(type);
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                PropertyInfo property;
                                if (!properties.TryGetValue(reader.GetName(i), out property))
                                    continue;
                                property.SetValue(row, toProperty(reader.GetValue(i), property.PropertyType), null);
                            }
                            list.Add(row);
                        }
                    }
                }
            }
            return list;
        }

        private static object toProperty(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                if (type == typeof(string))
                    return "";
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (type == typeof(byte[]))
                return (byte[])value;
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        public ArrayList retrieveEfile(object template, string where)
        {
            return retrieveAll(template, where);
        }

        public bool CheckTrue(object template, string where)
        {
            return getCountOforders(template, where) > 0;
        }

        public int getCountOforders(object template, string where)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(*) FROM " + table(template) + " " + where));
        }

        /// <summary>
        /// kind 1 sums salvage_metres, 1000 actual_metres and 0 the contract price.
        /// </summary>
        public double getSumOfMetres(object template, string where, double kind)
        {
            string column = "contract_price";
            if (kind == 1)
                column = "salvage_metres";
            else if (kind == 1000)
                column = "actual_metres";
            return Convert.ToDouble(scalar("SELECT COALESCE(SUM(`" + column + "`), 0) FROM " + table(template) + " " + where));
        }

        /// <summary>
        /// id 0 inserts and writes the new id into obj; any other id updates that row. created (when 0)
        /// and modified are set as yyyyMMddHHmmss numbers and a null string is stored as ''.
        /// Returns the same object.
        /// </summary>
        public object save(object obj)
        {
            Type type = obj.GetType();
            long now = long.Parse(DateTime.Now.ToString("yyyyMMddHHmmss"));
            PropertyInfo created = type.GetProperty("created");
            if (created != null && Convert.ToInt64(created.GetValue(obj, null)) == 0)
                created.SetValue(obj, Convert.ChangeType(now, created.PropertyType), null);
            PropertyInfo modified = type.GetProperty("modified");
            if (modified != null)
                modified.SetValue(obj, Convert.ChangeType(now, modified.PropertyType), null);

            PropertyInfo idProperty = type.GetProperty("id");
            int id = Convert.ToInt32(idProperty.GetValue(obj, null));
            List<string> names = new List<string>();
            using (MySqlConnection connection = new MySqlConnection(connectionString()))
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = connection;
                    int n = 0;
                    foreach (PropertyInfo property in columns(type))
                    {
                        if (property.Name == "id")
                            continue;
                        object value = property.GetValue(obj, null);
                        if (value == null && property.PropertyType == typeof(string))
                            value = "";
                        command.Parameters.AddWithValue("@p" + n, value ?? DBNull.Value);
                        names.Add("`" + property.Name + "`");
                        n++;
                    }
                    if (id == 0)
                    {
                        List<string> values = new List<string>();
                        for (int i = 0; i < names.Count; i++)
                            values.Add("@p" + i);
                        command.CommandText = "INSERT INTO " + table(obj) + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
                        command.ExecuteNonQuery();
                        idProperty.SetValue(obj, Convert.ToInt32(command.LastInsertedId), null);
                    }
                    else
                    {
                        List<string> sets = new List<string>();
                        for (int i = 0; i < names.Count; i++)
                            sets.Add(names[i] + " = @p" + i);
                        command.Parameters.AddWithValue("@id", id);
                        command.CommandText = "UPDATE " + table(obj) + " SET " + string.Join(", ", sets) + " WHERE `id` = @id";
                        command.ExecuteNonQuery();
                    }
                }
            }
            return obj;
        }
    }
}
