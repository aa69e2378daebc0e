/*
 * Carries the outcome of one command: its type, a success flag, an optional result object, an
 * error code and a message. Each constructor fills only the fields in its parameter list and
 * leaves the rest at the defaults declared at the bottom, and every property can also be set
 * afterwards. The class is marked [Serializable], so BinaryFormatter can write it, for example
 * through TorterioUtils.BinarySerialize.
 */
using System;

namespace Dalmelor.Torterio.Framework.Commander
{
	/// <summary>
	/// Command result, class CommandResult.
	/// </summary>
	[Serializable]
	public class CommandResult
	{
		/// <summary>
		/// Command result, class CommandResult.
		/// </summary>
		public CommandResult()
		{ 
		}


		/// <summary>
		/// Sets type, flag and result only, so the error code stays CommandErrorCode.None and
		/// Message stays the empty string.
		/// </summary>
		public CommandResult(CommandType udtCommandType, bool isSucceed, object objResult)
		{
			m_udtCommandType = udtCommandType;
			m_boolIsSucceed = isSucceed;
			m_objResult = objResult;
		}

		/// <summary>
		/// Result stays null with this constructor, so a caller reading Result afterwards gets
		/// null.
		/// </summary>
		public CommandResult(CommandType udtCommandType, bool isSucceed, CommandErrorCode udtCommandErrorCode)
		{
			m_udtCommandType = udtCommandType;
			m_boolIsSucceed = isSucceed;
			m_udtErrorCode = udtCommandErrorCode;
		}

		public CommandResult(CommandType udtCommandType, bool isSucceed, object objResult, CommandErrorCode udtCommandErrorCode)
		{
			m_udtCommandType = udtCommandType;
			m_boolIsSucceed = isSucceed;
			m_udtErrorCode = udtCommandErrorCode;
			m_objResult = objResult;

		}

		public CommandResult(CommandType udtCommandType, bool isSucceed, CommandErrorCode udtCommandErrorCode, string strMessage)
		{
			m_udtCommandType = udtCommandType;
			m_boolIsSucceed = isSucceed;
			m_udtErrorCode = udtCommandErrorCode;
			m_strMessage = strMessage;
		}

		public CommandResult(CommandType udtCommandType, bool isSucceed, object objResult, CommandErrorCode udtCommandErrorCode, string strMessage)
		{
			m_udtCommandType = udtCommandType;
			m_boolIsSucceed = isSucceed;
			m_udtErrorCode = udtCommandErrorCode;
			m_objResult = objResult;
			m_strMessage = strMessage;
		}

		/// <summary>
		/// Command type.
		/// </summary>
		public CommandType CommandType
		{
			get { return m_udtCommandType; }
			set { m_udtCommandType = value; }
		}

		public bool IsSucceed
		{
			get { return m_boolIsSucceed; }
			set { m_boolIsSucceed = value; }
		}

		public object Result
		{
			get { return m_objResult; }
			set { m_objResult = value; }
		}

		public CommandErrorCode CommandErrorCode
		{
			get { return m_udtErrorCode; }
			set { m_udtErrorCode = value; }
		}
		
		public string Message
		{
			get { return m_strMessage; }
			set { m_strMessage = value; }
		}

		/// <summary>
		/// Defaults for the parameterless constructor and for every field a constructor does not
		/// set: not succeeded, null result, empty message, CommandType.NONE and
		/// CommandErrorCode.None.
		/// </summary>
		private bool m_boolIsSucceed = false;
		private object m_objResult = null;
		private string m_strMessage = string.Empty;
		private CommandType m_udtCommandType = CommandType.NONE;
		private CommandErrorCode m_udtErrorCode = CommandErrorCode.None;
	}

}
