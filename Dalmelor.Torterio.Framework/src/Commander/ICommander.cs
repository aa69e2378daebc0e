/*
 * Lets an implementer turn a raw command message string into a CommandResult.
 */
namespace Dalmelor.Torterio.Framework.Commander
{
    //ICommander
    public interface ICommander
    {
        CommandResult Execute(string strRawCommandMessage);
    }
}
