/*
 * Converts both ways between CommandResult and this serializable class, which holds the same five
 * values in private fields. Because both operators are implicit, assigning one type to the other
 * converts without a cast. Each conversion builds a new object and copies IsSucceed, Result,
 * Message, CommandType and CommandErrorCode one by one, so the two objects do not share state
 * afterwards except for the object held in Result.
 */
using System;

namespace Dalmelor.Torterio.Framework.Commander
{
    [Serializable]
    public class CommandResultProxy
    {
        public static implicit operator CommandResultProxy(CommandResult udtCommandResult)
        {
            // A null result maps to a null proxy and back, so null survives a round trip through
            // both operators.
            if (null == udtCommandResult)
            {
                return null;
            }

            CommandResultProxy udtCommandResultProxy = new CommandResultProxy();

            udtCommandResultProxy.m_boolIsSucceed = udtCommandResult.IsSucceed;
            udtCommandResultProxy.m_objResult = udtCommandResult.Result;
            udtCommandResultProxy.m_strMessage = udtCommandResult.Message;
            udtCommandResultProxy.m_udtCommandType = udtCommandResult.CommandType;
            udtCommandResultProxy.m_udtErrorCode = udtCommandResult.CommandErrorCode;

            return udtCommandResultProxy;
        }

        public static implicit operator CommandResult(CommandResultProxy udtCommandResultProxy)
        {
            if (null == udtCommandResultProxy)
            {
                return null;
            }

            CommandResult udtCommandResult = new CommandResult();

            udtCommandResult.IsSucceed = udtCommandResultProxy.m_boolIsSucceed;
            udtCommandResult.Result = udtCommandResultProxy.m_objResult;
            udtCommandResult.Message = udtCommandResultProxy.m_strMessage;
            udtCommandResult.CommandType = udtCommandResultProxy.m_udtCommandType;
            udtCommandResult.CommandErrorCode = udtCommandResultProxy.m_udtErrorCode;

            return udtCommandResult;
        }

        /// <summary>
        /// These defaults only matter for a proxy made with the implicit parameterless constructor,
        /// because both conversions overwrite every field.
        /// </summary>
        private bool m_boolIsSucceed = false;
        private object m_objResult = null;
        private string m_strMessage = string.Empty;
        private CommandType m_udtCommandType = CommandType.NONE;
        private CommandErrorCode m_udtErrorCode = CommandErrorCode.None;
    }
}
