/*
 * Turns text values into SQL literals and runs SQL against the database whose connection string is
 * looked up by name in the application config. Each Execute method opens its own connection,
 * builds the command with CreateCommand, runs it and disposes the connection before returning, so
 * no connection is shared between calls. ToSql relies on FieldBase.Parse for the typed value and
 * always writes it in invariant form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace COMPONENTS.Data
{
    ///<summary>
    /// Acesso ao banco da conexão de nome DatabaseName (Web.config): aspas, literais e execução do SQL
    ///</summary>
    public class DataAccessObject
    {
        /// <summary>
        /// Null when no connection string has that name; the constructor does not check, so the
        /// failure only appears on the first Execute call.
        /// </summary>
        private readonly ConnectionStringSettings Settings;

        public DataAccessObject(string DatabaseName)
        {
            Settings = ConfigurationManager.ConnectionStrings[DatabaseName];
        }

        /// <summary>
        /// Example: GC_NOME becomes [GC_NOME].
        /// </summary>
        public string PoeColAspas(string Name)
        {
            return "[" + Name + "]";
        }

        public string ToSql(string Value, FieldType Type)
        {
            return ToSql(Value, Type, false);
        }

        ///<summary>
        /// Literal SQL do valor; UserCulture: o texto está na cultura corrente (como digitado)
        ///</summary>
        public string ToSql(string Value, FieldType Type, bool UserCulture)
        {
            // The culture only affects how Value is read. Examples: a Decimal "12,5" with
            // UserCulture under pt-BR gives 12.5, a Boolean "true" gives 1, and a Text "d'água"
            // gives 'd''água'. Text that does not parse throws from FieldBase.Parse.
            object Parsed = FieldBase.Parse(Value, Type, UserCulture ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture);
            if (Parsed is DateTime) return "'" + ((DateTime)Parsed).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (Parsed is bool) return (bool)Parsed ? "1" : "0";
            // Text and Unknown both end here because Parse returns the text unchanged.
            if (Parsed is string) return "'" + Value.Replace("'", "''") + "'";
            return Convert.ToString(Parsed, CultureInfo.InvariantCulture);
        }

        private DbConnection OpenConnection()
        {
            DbConnection Connection = DbProviderFactories.GetFactory(Settings.ProviderName).CreateConnection();
            // The caller owns the open connection that is returned and must dispose it.
            Connection.ConnectionString = Settings.ConnectionString.Replace("|DataDirectory|", Convert.ToString(AppDomain.CurrentDomain.GetData("DataDirectory")));
            Connection.Open();
            return Connection;
        }

        private DbCommand CreateCommand(DbConnection Connection, string Sql, IDictionary<string, object> Parameters)
        {
            DbCommand Command = Connection.CreateCommand();
            Command.CommandText = Sql;
            if (Parameters != null)
            {
                foreach (KeyValuePair<string, object> Parameter in Parameters)
                {
                    DbParameter DbParam = Command.CreateParameter();
                    DbParam.ParameterName = Parameter.Key;
                    // A null value is sent as DBNull.Value, which providers need for SQL NULL;
                    // parameter names are passed as given.
                    DbParam.Value = Parameter.Value ?? DBNull.Value;
                    Command.Parameters.Add(DbParam);
                }
            }
            return Command;
        }

        public DataTable ExecuteQuery(string Sql)
        {
            using (DbConnection Connection = OpenConnection())
            using (DbDataReader Reader = CreateCommand(Connection, Sql, null).ExecuteReader())
            {
                DataTable Table = new DataTable();
                // With EnforceConstraints off, Load does not throw ConstraintException on keys or
                // nullability taken from the reader's schema; the table is filled before disposal,
                // so it stays usable afterwards.
                new DataSet { EnforceConstraints = false }.Tables.Add(Table);
                Table.Load(Reader);
                return Table;
            }
        }

        public object ExecuteScalar(string Sql)
        {
            using (DbConnection Connection = OpenConnection())
                return CreateCommand(Connection, Sql, null).ExecuteScalar();
        }

        public int ExecuteNonQuery(string Sql, IDictionary<string, object> Parameters)
        {
            using (DbConnection Connection = OpenConnection())
                return CreateCommand(Connection, Sql, Parameters).ExecuteNonQuery();
        }
    }
}
