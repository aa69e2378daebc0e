/*
 * Registers each configured type as a server-activated well-known object, loading it from its
 * library file and using the type's Interface text as the object URI.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Remoting
{
	// SAO 服务端实现
	public class SAORemotingService : BaseRemotingService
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

				Type typeAgent = assLibEntry.GetType(udtRemotingTypeInfo.TypeName);
				if (null == typeAgent)
				{
					LogConsole.WriteError(string.Format("Register service fail.Type {0} cann't load", udtRemotingTypeInfo.TypeName));
					return false;
				}

				// Mode is parsed ignoring case into WellKnownObjectMode, so both singleton and
				// SingleCall work; an unknown mode throws inside the try and is logged as a failed
				// registration.
				RemotingConfiguration.RegisterWellKnownServiceType(
					typeAgent, 
					udtRemotingTypeInfo.Interface, 
					(WellKnownObjectMode)Enum.Parse(typeof(WellKnownObjectMode), udtRemotingTypeInfo.Mode, true)
					);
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
