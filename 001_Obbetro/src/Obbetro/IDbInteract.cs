using System.Data.SQLite;

namespace Obbetro
{
    /// <summary>
    /// Select returns an open SQLiteDataReader, which the caller must dispose.
    /// </summary>
    internal interface IDbInteract
    {
        void Connect();

        bool Update(string cfvQueryDelete, string cyfpQueryInsert);

        bool Delete(string cfvQuery);

        SQLiteDataReader Select(string cyfpQuery);
    }
}
