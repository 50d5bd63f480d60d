// Stand-in for System.Data.OleDb and the Jet engine, which Mono does not have: only the members
// that the program calls. The file named by the connection string's Data Source is an SQLite
// database, reached through Mono.Data.Sqlite. As with Jet, ? parameters bind by position,
// integers come back as Int32 (Jet's Long), and a command refuses to run while its reader is open.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        public string ConnectionString { get; set; }

        public void Open()
        {
            SqliteConnectionStringBuilder verbindung = new SqliteConnectionStringBuilder();
            foreach (string teil in ConnectionString.Split(';'))
            {
                int gleich = teil.IndexOf('=');
                if (gleich > 0 && teil.Substring(0, gleich).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    verbindung.DataSource = teil.Substring(gleich + 1);
            }
            sqlite = new SqliteConnection(verbindung.ConnectionString);
            sqlite.Open();
        }

        public void Close()
        {
            if (sqlite != null) sqlite.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> werte = new List<object>();

        public void Clear()
        {
            werte.Clear();
        }

        public void AddWithValue(string name, object wert)
        {
            werte.Add(wert);
        }
    }

    public class OleDbCommand : IDisposable
    {
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        OleDbDataReader offen;

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        SqliteCommand befehl()
        {
            if (offen != null && !offen.reader.IsClosed)
                throw new InvalidOperationException("There is already an open DataReader associated with this command.");
            SqliteCommand com = Connection.sqlite.CreateCommand();
            com.CommandText = CommandText;
            foreach (object wert in parameters.werte)
                com.Parameters.Add(new SqliteParameter { Value = wert });  // unnamed: bound to the ? marks in order
            return com;
        }

        public OleDbDataReader ExecuteReader()
        {
            offen = new OleDbDataReader(befehl().ExecuteReader());
            return offen;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand com = befehl())
                return com.ExecuteNonQuery();
        }

        public void Dispose()
        {
        }
    }

    public class OleDbDataReader
    {
        internal readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object GetValue(int i)
        {
            object wert = reader.GetValue(i);
            return wert is long ? (object)Convert.ToInt32(wert) : wert;
        }

        public string GetString(int i)
        {
            return reader.GetString(i);
        }

        public void Close()
        {
            reader.Close();
        }
    }
}
