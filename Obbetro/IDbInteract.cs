/*
 * SQLite contract on raw SQL strings: Update pairs a delete query with an insert query, and Select
 * returns a reader.
 */
using System.Data.SQLite;

namespace Obbetro
{
    internal interface IDbInteract
    {
        void Connect();

        bool Update(string deleteQuery, string insertQuery);

        bool Delete(string query);

        SQLiteDataReader Select(string query);
    }
}
