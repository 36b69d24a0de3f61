// Stand-in for Enterprise Library's Data block, which no registry serves here: only the members
// that DBUtility.DBHelper calls, over MySqlConnector and the MariaDB server that db/start.sh starts.
using System.Configuration;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// Builds a Database from the connection string named DefaultDatabase in the application's
        /// configuration file.
        /// </summary>
        public static Database CreateDatabase()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["DefaultDatabase"].ConnectionString;
            return new Database(connectionString, MySqlConnectorFactory.Instance);
        }
    }

    public class Database
    {
        private readonly string connectionString;

        public Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            this.connectionString = connectionString;
            DbProviderFactory = dbProviderFactory;
        }

        public DbProviderFactory DbProviderFactory { get; private set; }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (OpenConnection(command))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The connection stays open for the reader and is closed when the caller closes the reader.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            OpenConnection(command);
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (OpenConnection(command))
            using (DbDataAdapter adapter = DbProviderFactory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        private DbCommand CreateCommand(CommandType commandType, string commandText)
        {
            DbCommand command = DbProviderFactory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        private DbConnection OpenConnection(DbCommand command)
        {
            DbConnection connection = DbProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            command.Connection = connection;
            return connection;
        }
    }
}
