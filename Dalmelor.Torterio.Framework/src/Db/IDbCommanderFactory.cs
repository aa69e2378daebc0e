/*
 * Produces IDbCommander instances so callers need not construct a concrete commander.
 */
namespace Dalmelor.Torterio.Framework.Db
{
    public interface IDbCommanderFactory
    {
        IDbCommander CreateCommander();
    }
}
