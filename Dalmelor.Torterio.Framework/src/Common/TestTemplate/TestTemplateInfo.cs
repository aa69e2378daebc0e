/*
 * Holds a test template (name, id, type, description and a name-keyed set of attribute entries)
 * and persists it to and from an XML file through XmlHelper. WriteToXml recreates the file with a
 * Configure root, writes one TestTemplate node with Name and Type attributes, and adds one
 * Attribute child per entry; ReadFromXml loads that layout back into this instance. ID and
 * Description are neither written nor read by these methods, so they exist only in memory. The
 * text encoding is a single static value shared by all instances.
 */
namespace Dalmelor.Torterio.Framework.Common.TestTemplate
{
	using System;
	using System.IO;
	using System.Text;

	using Dalmelor.Torterio.Utility;

	// 测试模板信息
	// v1.0.0.0
	public class TestTemplateInfo
	{
		// 构造函数
		public TestTemplateInfo()
		{
		}

		// 数据成员
		#region
		// 模板名称
		private string m_strName = string.Empty;

		// 模板id
		private int m_intTemplateID = 0;

		// 模板类型
		private int m_intType = 1;

		// 模板描述
		private string m_strDescription = string.Empty;

		// 模板属性表
		private DicNameToMyAttributeInfos m_udtDicNameToMyAttributeInfos = new DicNameToMyAttributeInfos();
		#endregion
		
		// 对外属性
		#region
		// 模板名称
		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}

		// 模板id
		public int ID
		{
			get
			{
				return m_intTemplateID;
			}
			set
			{
				m_intTemplateID = value;
			}
		}

		// 模板类别
		public int Type
		{
			get
			{
				return m_intType;
			}
			set
			{
				m_intType = value;
			}
		}

		// 模板描述
		public string Description
		{
			get
			{
				return m_strDescription;
			}
			set
			{
				m_strDescription = value;
			}
		}
		
		// 编码
		private static System.Text.Encoding m_encodTemplateEncoding = System.Text.Encoding.GetEncoding("gb2312");

		/// <summary>
		/// 模板编码[静态成员]
		/// </summary>
		public static System.Text.Encoding Encoding
		{
			get
			{
				return m_encodTemplateEncoding;
			}
		}

		public DicNameToMyAttributeInfos DicNameToMyAttributeInfos
		{
			get
			{
				return m_udtDicNameToMyAttributeInfos;
			}
			set
			{
				m_udtDicNameToMyAttributeInfos = value;
			}
		}
		#endregion

		// 公共方法
		#region
		// 将模板信息持久化
		public void WriteToXml(string strXmlFileFullName)
		{
			// 若者文件存在,则删除
			if (System.IO.File.Exists(strXmlFileFullName))
			{
				// An existing file is removed so Create starts from an empty document; the
				// directory check runs only when the file did not exist, since an existing file
				// implies its directory is there.
				System.IO.File.Delete(strXmlFileFullName);
			}
			else
			{
				if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strXmlFileFullName)))
				{
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strXmlFileFullName));
				}
			}

			// 文件创建
			XmlHelper udtXmlHelper = new XmlHelper();
			// The XML declaration uses the web name of the shared static encoding, so every
			// template file is written with that same encoding.
			if (!udtXmlHelper.Create(strXmlFileFullName, "Configure", m_encodTemplateEncoding.WebName))
			{
				throw new System.IO.IOException(string.Format(@"Create File: {0} Error.", strXmlFileFullName));
			}

			// 写入模模板对象
			WriteTestTemplateInfoToXml(this, udtXmlHelper);

			// 保存文件
			udtXmlHelper.Save();
		}

		// 将模板对象写为 xml 格式
		private void WriteTestTemplateInfoToXml(TestTemplateInfo udtTestTemplate, XmlHelper udtXmlHelper)
		{
			// 写每一个模板对象节点
			XmlNodeAdopter udtRootNode = udtXmlHelper.GetSingleNode(@"/Configure");
			// If the Configure root cannot be found nothing is written, and WriteToXml still saves
			// the file.
			if (null != udtRootNode)
			{
				// 删除以前的节点
				udtRootNode.DeleteNode();

				// 新的节点
				XmlNodeAdopter udtNewRegNode = udtRootNode.CreateNewSingleNode("TestTemplate", string.Empty);
				udtNewRegNode.SetAttribute("Name", udtTestTemplate.Name);
				udtNewRegNode.SetAttribute("Type", udtTestTemplate.Type.ToString());
				
				// 写属性
				WriteAttributesToXml(udtTestTemplate.DicNameToMyAttributeInfos, udtNewRegNode);
			}
		}

		// 写模板属性对象名称值字典
		private void WriteAttributesToXml(DicNameToMyAttributeInfos udtDicNameToMyAttributeInfos, XmlNodeAdopter udtParentNode)
		{
			// Entries are written in the dictionary's enumeration order; an empty dictionary
			// leaves the TestTemplate node without children.
			foreach (MyAttributeInfo udtMyAttributeInfo in udtDicNameToMyAttributeInfos.Values)
			{
				WriteAttributeToXml(udtMyAttributeInfo, udtParentNode);
			}
		}

		// 写模板属性对象
		private void WriteAttributeToXml(MyAttributeInfo udtMyAttributeInfo, XmlNodeAdopter udtParentNode)
		{
			// 创建这个节点
			XmlNodeAdopter udtNewMyAttributeNode = udtParentNode.CreateNewSingleNode("Attribute", string.Empty);
			udtNewMyAttributeNode.SetAttribute("Name", udtMyAttributeInfo.Name);
			udtNewMyAttributeNode.SetAttribute("Value", udtMyAttributeInfo.Value);
		}

		// 从文件恢复测试模板对象
		public void ReadFromXml(string strXmlFileFullName)
		{
			if (!System.IO.File.Exists(strXmlFileFullName))
			{
				throw new System.IO.FileNotFoundException(strXmlFileFullName);
			}

			// 读取模板对象
			XmlHelper udtXmlHelper = new XmlHelper();
			if (!udtXmlHelper.Load(strXmlFileFullName))
			{
				throw new System.IO.FileLoadException(strXmlFileFullName);
			}
			ReadTestTemplateInfoFromXml(this, udtXmlHelper);

			// 保存文件
			udtXmlHelper.Save();
		}

		// 从 xml 文件读取模板对象
		private void ReadTestTemplateInfoFromXml(TestTemplateInfo udtTestTemplate, XmlHelper udtXmlHelper)
		{
			// 节点
			XmlNodeAdopter udtTestTemplateNode = udtXmlHelper.GetSingleNode(@"/Configure/TestTemplate");
			// When the TestTemplate node is absent, Name, Type and the attributes keep the values
			// they had before the read.
			if (null != udtTestTemplateNode)
			{
				udtTestTemplate.Name = udtTestTemplateNode.GetAttribute("Name", string.Empty);
				// A missing Type attribute yields the default text 11, giving Type 11; a present
				// but non-numeric value such as abc makes TryParse fail and set the result to 0,
				// so Type becomes 0 rather than 11.
				int intResult = 11;
				string strType = udtTestTemplateNode.GetAttribute("Type", "11");
				int.TryParse(strType, out intResult);
				udtTestTemplate.Type = intResult;

				ReadMyAttributeInfosFromXml(udtTestTemplate.DicNameToMyAttributeInfos, udtTestTemplateNode);
			}
		}



		// 读取模板属性对象名称值字典
		private void ReadMyAttributeInfosFromXml(DicNameToMyAttributeInfos udtDicNameToMyAttributeInfos, XmlNodeAdopter udtParentNode)
		{
			foreach (XmlNodeAdopter udtMyAttributeNode in udtParentNode.GetNodeList(@"/Attribute"))
			{
				MyAttributeInfo udtMyAttributeInfo = ReadMyAttributeInfoFromXml(udtMyAttributeNode);

				// Each entry is stored under its Name. The dictionary is not cleared first, so
				// entries held before the read are kept alongside those read from the file.
				udtDicNameToMyAttributeInfos[udtMyAttributeInfo.Name] = udtMyAttributeInfo;
			}
		}

		// 读取模板属性对象
		private MyAttributeInfo ReadMyAttributeInfoFromXml(XmlNodeAdopter udtMyAttributeNode)
		{
			MyAttributeInfo udtMyAttributeInfo = new MyAttributeInfo();
			// Missing Name or Value attributes are read as empty strings rather than causing a
			// failure.
			udtMyAttributeInfo.Name = udtMyAttributeNode.GetAttribute("Name", string.Empty);
			udtMyAttributeInfo.Value = udtMyAttributeNode.GetAttribute("Value", string.Empty);
			return udtMyAttributeInfo;
		}
		#endregion
	}
}
