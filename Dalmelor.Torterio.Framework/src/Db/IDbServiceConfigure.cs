/*
 * Exposes the database connection settings that a database service is configured with.
 */
namespace Dalmelor.Torterio.Framework.Db
{
    public interface IDbServiceConfigure
    {
        DbConnectionInfo DbConnectionInfo { get; }
    }
}
