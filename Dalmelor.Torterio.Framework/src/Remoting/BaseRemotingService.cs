/*
 * Base for remoting servers. StartServer first registers one HTTP or TCP server channel built from
 * the RemotingServiceInfo, then hands each configured RemotingTypeInfo to the abstract per-type
 * RegisterServiceType that derived classes supply. Start, stop and the finalizer share the channel
 * field and the started flag, so a server started once ignores further StartServer calls until
 * StopServer unregisters the channel. A failure at either step leaves the server not started.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Remoting
{
	/// <summary>
	///		基于Remoting技术服务端基类。
	///		该类型也实现了 IRemotingService 接口，通过 StartServer 启动具体的服务端；
	///		StopServer 则用于终止已经启动的服务端
	/// </summary>
	public abstract class BaseRemotingService : IRemotingService
	{
		// -- 派生类中需要实现以下方法 -- 

		/// <summary>
		///		注册类型
		/// </summary>
		/// <param name="udtRemotingTypeInfo"></param>
		/// <returns></returns>
		protected abstract bool RegisterServiceType(RemotingTypeInfo udtRemotingTypeInfo);

		// --------------------------------------------

		#region IRemotingService 成员

		public void StartServer(RemotingServiceInfo udtRemotingInfo)
		{
			if (m_boolStartCompleted)
			{
				return;
			}

			// 注册使用的通道
			if (!RegisterChannel(udtRemotingInfo))
			{
				return;
			}

			// 注册类型
			if (!RegisterServiceType(udtRemotingInfo))
			{
				// 没有类型注册成功：释放已注册的通道
				ChannelServices.UnregisterChannel(m_chlRemotingServer);
				return;
			}

			// The flag is set only after both steps succeed; a later StartServer call with
			// different settings returns at the top without applying them.
			m_boolStartCompleted = true;
		}

		public void StopServer()
		{
			// Both conditions must hold, so calling StopServer twice, or after a failed start,
			// does nothing.
			if (null != m_chlRemotingServer && m_boolStartCompleted)
			{
				// 取消通道通道服务器通道
				ChannelServices.UnregisterChannel(m_chlRemotingServer);
				
				m_boolStartCompleted = false;
			}
		}

		#endregion

		#region 定义和构造函数
		
		private IChannel m_chlRemotingServer = null;
		private bool m_boolStartCompleted = false;

		~BaseRemotingService()
		{
			// The finalizer unregisters a still-registered channel if the owner never called
			// StopServer.
			StopServer();
		}
		#endregion

		#region 内部方法
		/// <summary>
		///		注册通道
		/// </summary>
		/// <param name="udtRemotingInfo"></param>
		/// <returns></returns>
		protected virtual bool RegisterChannel(RemotingServiceInfo udtRemotingInfo)
		{
			try
			{
				// The channel name is compared case-insensitively with the Http constant; any
				// other value, including an unknown one, gives a TCP channel.
				if (0 == string.Compare(udtRemotingInfo.ChannelInfo.Channel, RemotingReadOnly.Remoting_Channel_Http, true))
				{
					m_chlRemotingServer = new HttpServerChannel(
						"Serivces", 
						udtRemotingInfo.ChannelInfo.Port, 
						GetServerChannelSinkProvider(udtRemotingInfo)
						);
				}
				else
				{
					m_chlRemotingServer = new TcpServerChannel(
						"Serivces", 
						udtRemotingInfo.ChannelInfo.Port, 
						GetServerChannelSinkProvider(udtRemotingInfo)
						);
				}

				ChannelServices.RegisterChannel(m_chlRemotingServer, false);
				return true;
			}
			catch (Exception e)
			{
				// Exceptions from creating or registering the channel are logged and turned into
				// false, so StartServer returns before any type is registered.
				LogConsole.WriteError(string.Format("Register channel fail.{0}", e.Message));
				return false;
			}
		}

		/// <summary>
		///		调用 RegisterServiceType 注册服务类型
		/// </summary>
		/// <returns></returns>
		protected virtual bool RegisterServiceType(RemotingServiceInfo udtRemotingInfo)
		{
			if (null == udtRemotingInfo)
			{
				throw new ArgumentNullException(@"Register well known service type agruments node must be not null.");
			}

			bool boolRegisterResult = false;
			// Every type is tried even after a failure, and the result is true if at least one
			// succeeded. With three types where only the second fails, the first and third stay
			// registered and true is returned.
			foreach (RemotingTypeInfo udtRemotingTypeInfo in udtRemotingInfo.TypeInfos)
			{
				if (RegisterServiceType(udtRemotingTypeInfo))
				{
					boolRegisterResult = true;
				}
			}

			return boolRegisterResult;
		}

		#region 内部帮助方法
		/// <summary>
		///		获取类型过滤级别
		/// </summary>
		/// <returns></returns>
		private TypeFilterLevel GetTypeFilterLevel(RemotingServiceInfo udtRemotingInfo)
		{
			try
			{
				return (TypeFilterLevel)Enum.Parse(typeof(TypeFilterLevel), udtRemotingInfo.ChannelInfo.TypeFilterLevel, true);
			}
			catch
			{
				// A null or unrecognised level falls back to Low; matching ignores case, so full
				// gives Full.
				return TypeFilterLevel.Low;
			}
		}

		/// <summary>
		///		获取客户通道槽提供者
		/// </summary>
		/// <returns></returns>
		private IClientChannelSinkProvider GetClientChannelSinkProvider(RemotingServiceInfo udtRemotingInfo)
		{
			if (0 == string.Compare(udtRemotingInfo.ChannelInfo.Formatter, RemotingReadOnly.Remoting_Formatter_Soap, true))
			{
				return new SoapClientFormatterSinkProvider();
			}
			else
			{
				return new BinaryClientFormatterSinkProvider();
			}
		}

		/// <summary>
		///		获取服务端通道槽提供者
		/// </summary>
		/// <returns></returns>
		private IServerChannelSinkProvider GetServerChannelSinkProvider(RemotingServiceInfo udtRemotingInfo)
		{
			// Soap is matched ignoring case and anything else gets the binary formatter; both use
			// the same parsed type filter level.
			if (0 == string.Compare(udtRemotingInfo.ChannelInfo.Formatter, RemotingReadOnly.Remoting_Formatter_Soap, true))
			{
				SoapServerFormatterSinkProvider udtSoapServerFormatterSinkProvider = new SoapServerFormatterSinkProvider();
				udtSoapServerFormatterSinkProvider.TypeFilterLevel = GetTypeFilterLevel(udtRemotingInfo);

				return udtSoapServerFormatterSinkProvider;
			}
			else
			{
				BinaryServerFormatterSinkProvider udtBinaryServerFormatterSinkProvider = new BinaryServerFormatterSinkProvider();
				udtBinaryServerFormatterSinkProvider.TypeFilterLevel = GetTypeFilterLevel(udtRemotingInfo);

				return udtBinaryServerFormatterSinkProvider;
			}
		}
		#endregion
		#endregion
	}
}
