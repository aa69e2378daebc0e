/*
 * Reads a remoting client's channel, address, port and interface from child nodes of one XML
 * element and builds a RemotingClientRequestInfo. A missing file, unloadable XML or absent element
 * yields null, while a bad channel or port throws ArgumentException.
 */
using System.IO;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Remoting
{
	/// <summary>
	/// 创建请求 (RemotingClientRequestCreater<T> 类)的配置
	/// </summary>
	public class RemotingClientRequestConfigure
	{
		// 从文件(xml 格式)读取请求
        public RemotingClientRequestInfo GetRemotingClientInfo(string strConfigureFileFullName, string strXmlElementPath)
		{
			if (File.Exists(strConfigureFileFullName))
			{
				XmlHelper udtXmlHelper = new XmlHelper();
				// A file that exists but fails to load also falls through to null rather than
				// throwing.
				if (udtXmlHelper.Load(strConfigureFileFullName))
				{
                    XmlNodeAdopter xmlElement = udtXmlHelper.GetSingleNode(strXmlElementPath);
					if (null != xmlElement)
					{
                        return GetRemotingClientInfo(xmlElement);
					}
				}
			}

			return null;
		}

        private RemotingClientRequestInfo GetRemotingClientInfo(XmlNodeAdopter xmlElement)
		{
			if (null == xmlElement)
			{
				throw new System.ArgumentNullException(@"Remoting client node must be not null.");
			}

			// 通道
			string strChannel = xmlElement.GetChildNodeInnerText(RemotingReadOnly.Remoting_Default_Channel, string.Empty);
            
			// 地址
			string strAddress = xmlElement.GetChildNodeInnerText(RemotingReadOnly.Remoting_Default_Address, string.Empty);
            
			// 端口
			string strPort = xmlElement.GetChildNodeInnerText(RemotingReadOnly.Remoting_Default_Port, string.Empty);
			
			// 接口
			string strInterface = xmlElement.GetChildNodeInnerText(RemotingReadOnly.Remoting_Default_Interface, string.Empty);
            
            // 检查是否属于Tcp还是Http协议
			if (!MyChecker.CheckChannelType(strChannel))
			{
				throw new System.ArgumentException(string.Format(@"Channel: {0} is not correct.", strChannel));
			}
            
            // 检查端口是否正确
            if (!MyChecker.CheckPort(strPort))
			{
				throw new System.ArgumentException(string.Format(@"Port: {0} is not correct.", strPort));
            }

            // The port text has already passed CheckPort, so the conversion runs only on validated
            // text. Missing address or interface nodes are not checked and arrive here as empty
            // strings.
            return new RemotingClientRequestInfo(strChannel, strAddress, System.Convert.ToInt32(strPort), strInterface);
		}
	}
}
