/*
 * Distinguishes plain command execution (0) from transactional execution (1).
 */
namespace Dalmelor.Torterio.Framework.Net
{
    public enum CommandMode
    {
        Normal = 0,
        Transaction = 1
    }
}
