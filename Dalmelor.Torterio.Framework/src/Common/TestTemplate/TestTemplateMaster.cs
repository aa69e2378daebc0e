/*
 * Holds a template's name, integer type and a dictionary of extended attribute info as plain
 * settable properties. A new instance starts with an empty name, type 0 and an empty dictionary.
 * This means DicNameToMyAttributeInfoExs is not null unless a caller assigns null.
 */
using System;

using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Common.TestTemplate
{
    public class TestTemplateMaster
    {
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public int Type
        {
            get { return m_intType; }
            set { m_intType = value; }
        }

        public DicNameToMyAttributeInfoExs DicNameToMyAttributeInfoExs
        {
            get { return m_udtDicNameToMyAttributeInfoExs; }
            // Replaces the whole dictionary, and there is no null check.
            set { m_udtDicNameToMyAttributeInfoExs = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string m_strName = string.Empty;

        /// <summary>
        /// 类型
        /// </summary>
        private int m_intType = 0;

        /// <summary>
        /// 属性信息字典
        /// </summary>
        private DicNameToMyAttributeInfoExs m_udtDicNameToMyAttributeInfoExs = new DicNameToMyAttributeInfoExs();
    }
}
