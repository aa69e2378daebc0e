/*
 * Declares a WCF service contract: Execute takes a raw command message string and returns a
 * CommandResult, and DoNothing takes nothing.
 */
using System.ServiceModel;

namespace Dalmelor.Torterio.Framework.Commander
{
    [ServiceContract]
    public interface ICommandService
    {
        //OperationContract
        //服务的操作契约，它采用方法的形式，该方法具有返回值和参数，参数和返回值都可以是序列化的自定义类型

        [OperationContract]
        void DoNothing();

        //  Synchronous
        //  IsOneWay默认是false，在方法里也可以定义

        [OperationContract]
        CommandResult Execute(string strRawCommandMessage);

    }
}
