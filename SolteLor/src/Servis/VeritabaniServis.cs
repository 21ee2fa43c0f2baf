/*
 * Builds a new, unopened MySQL connection from the settings on each call, which callers then open
 * and dispose.
 */
using MySql.Data.MySqlClient;

namespace SolteLor.Servis;

public static class VeritabaniServis
{
    public static MySqlConnection BaglantiOlustur()
    {
        // Queries name other schemas explicitly despite the phonebook default, and a non-numeric
        // port makes uint.Parse throw.
        var builder = new MySqlConnectionStringBuilder
        {
            Server = Properties.Settings.Default.ServerIp,
            Port = uint.Parse(Properties.Settings.Default.SqlServerPort),
            Database = "phonebook",
            UserID = "report_user",
            Password = "YOUR_DB_PASSWORD",
            ConnectionTimeout = 60,
            CharacterSet = "latin5"
        };
        return new MySqlConnection(builder.ConnectionString);
    }
}
