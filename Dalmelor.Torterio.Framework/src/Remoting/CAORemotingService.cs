/*
 * Registers each configured type for client activation. The type is loaded from its library file
 * by name, the remoting application name is taken from the first type that reaches that step, and
 * any failure is logged and reported as false.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Remoting
{
	// 新的 CAO 类型服务端
	public class CAORemotingService : BaseRemotingService
	{
		protected override bool RegisterServiceType(RemotingTypeInfo udtRemotingTypeInfo)
		{
			try
			{
				Assembly assLibEntry = Assembly.LoadFrom(udtRemotingTypeInfo.LibFileName);
				if (null == assLibEntry)
				{
					LogConsole.WriteError(string.Format("Register service fail.Lib file {0} cann't load", udtRemotingTypeInfo.LibFileName));
					return false;
				}

				// Assembly.GetType returns null for a name not found in that assembly, and that
				// case is reported here instead of throwing.
				Type typeAgent = assLibEntry.GetType(udtRemotingTypeInfo.TypeName);
				if (null == typeAgent)
				{
					LogConsole.WriteError(string.Format("Register service fail.Type {0} cann't load", udtRemotingTypeInfo.TypeName));
					return false;
				}

				// 应用名只能设置一次：后注册的类型沿用已有的应用名
				if (null == RemotingConfiguration.ApplicationName)
				{
					RemotingConfiguration.ApplicationName = udtRemotingTypeInfo.Interface;
				}
				RemotingConfiguration.RegisterActivatedServiceType(typeAgent);
				LogConsole.WriteInfo(string.Format("Register service succeed, {0}", typeAgent));

				return true;
			}
			catch (Exception e)
			{
				LogConsole.WriteError(string.Format("Register service fail.{0}", e.Message));
				return false;
			}
		}
	}
}
