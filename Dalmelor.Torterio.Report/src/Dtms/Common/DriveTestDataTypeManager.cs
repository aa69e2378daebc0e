/*
 * Reads the drive-test data-type XML file from PathReadonly on every call, with no caching. It
 * finds the first Technology element whose ID equals the given number and builds one
 * RouteDataAttribute from each of its Attribute children, keeping file order. It returns null when
 * the file fails to load or no element matches.
 */
using System;
using System.Collections.Generic;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 路测数据属性管理：读取System Files\DriveTestFileDataType\DriveTestFileDataType.xml
    /// &lt;DriveTestFileDataType&gt;&lt;Technology ID="1"&gt;&lt;Attribute Name="RX Power" Visible="true" AnalysisType="1"/&gt;...
    /// </summary>
    public static class DriveTestDataTypeManager
    {
        #region 公共方法
        /// <summary>
        /// 取得某技术的路测数据属性列表，按文件中的顺序
        /// </summary>
        /// <param name="intTechnologyID">技术号：1为CDMA，2为EVDO</param>
        /// <returns>文件不能读取或无此技术时为null</returns>
        public static List<RouteDataAttribute> GetRouteDataAttributeListByTechnologyID(int intTechnologyID)
        {
            XmlHelper udtXmlHelper = new XmlHelper();
            if (!udtXmlHelper.Load(PathReadonly.m_strDriveTestFileDataType))
            {
                return null;
            }

            foreach (XmlNodeAdopter udtTechnologyNode in udtXmlHelper.GetNodeList("/DriveTestFileDataType/Technology"))
            {
                // An element with no ID is read as -1, so it matches only when -1 is requested. An
                // ID that is not an integer makes Convert.ToInt32 throw.
                if (Convert.ToInt32(udtTechnologyNode.GetAttribute("ID", "-1")) != intTechnologyID)
                {
                    continue;
                }

                List<RouteDataAttribute> lstAttribute = new List<RouteDataAttribute>();
                foreach (XmlNodeAdopter udtAttributeNode in udtTechnologyNode.GetNodeList("/Attribute"))
                {
                    RouteDataAttribute udtAttribute = new RouteDataAttribute();
                    udtAttribute.m_strAttibuteName = udtAttributeNode.GetAttribute("Name", "");
                    // A missing Visible is read as false. Text other than "true" or "false", in
                    // any case, makes Convert.ToBoolean throw.
                    udtAttribute.m_IsVisible = Convert.ToBoolean(udtAttributeNode.GetAttribute("Visible", "false"));
                    udtAttribute.m_intAnalysisType = Convert.ToInt32(udtAttributeNode.GetAttribute("AnalysisType", "0"));
                    lstAttribute.Add(udtAttribute);
                }
                // Returns from the first matching element, so later elements with the same ID are
                // ignored. A match with no Attribute children gives an empty list, not null.
                return lstAttribute;
            }
            return null;
        }
        #endregion
    }
}
