/*
 * WCF contract for test terminals: query a terminal's info or place, assign, discard or check a
 * test task, and read change counters for terminals and for task status.
 */
using System.ServiceModel;

namespace Dalmelor.Torterio.Framework.TerminalCommunication
{
    /// <summary>
    /// No SessionMode is set, so WCF's default session mode applies.
    /// </summary>
    [ServiceContract]
    public interface ITerminalCommunicationService
    {
        [OperationContract]
        void DoNothing();

        [OperationContract]
        bool QueryTerminalInfo(int intTerminalID);

        [OperationContract]
        bool QueryTerminalPlace(int intTerminalID);

        [OperationContract]
        bool AssignTestTask(string strAssingor, int intTaskID);

        [OperationContract]
        bool DiscardTestTask(int intTaskID, byte bytDataHandlType);

        [OperationContract]
        bool QueryTestTaskStatus(int intTaskID);

        [OperationContract]
        int GetTerminalChangeCount();

        [OperationContract]
        int GetTaskInfoStatusChangeCount();
    }
}
