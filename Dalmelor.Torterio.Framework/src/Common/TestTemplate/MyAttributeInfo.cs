/*
 * Holds descriptive data for one named attribute: a name and value, and in the extended class a
 * data type, unit, default value, comments and a map between values and IDs. Every string setter
 * trims its input, so stored text has no surrounding whitespace and assigning null throws
 * NullReferenceException. The map is keyed by value; lookups in either direction return the
 * trimmed input when nothing matches, so callers always get a string back.
 */
using System;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Common.TestTemplate
{
    /// <summary>
    /// 属性信息类
    /// </summary>
    public class MyAttributeInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name 
        {
            get
            {
                return m_strName;
            }
            set
            {
                // For example " Speed " is stored as "Speed".
                m_strName = value.Trim();
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        public string Value 
        { 
            get
            {
                return m_strValue;
            }
            set
            {
                m_strValue = value.Trim();
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string m_strName = string.Empty;

        /// <summary>
        /// 取值
        /// </summary>
        private string m_strValue = string.Empty;
    }

    /// <summary>
    /// 数据属性扩展类
    /// </summary>
    public class MyAttributeInfoEx : MyAttributeInfo
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public string DateType
        {
            get
            {
                return m_strDateType;
            }
            set
            {
                m_strDateType = value.Trim();
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get
            {
                return m_strUnit;
            }
            set
            {
                m_strUnit = value.Trim();
            }
        }

        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return m_strDefaultValue;
            }
            set
            {
                m_strDefaultValue = value.Trim();
            }
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string Comments
        {
            get
            {
                return m_strComments;
            }
            set
            {
                m_strComments = value.Trim();
            }
        }

        /// <summary>
        /// 取值和ID的字典类型
        /// </summary>
        /// <remarks>
        /// Key为取值，Value为ID
        /// </remarks>
        public Dictionary<string, string> DicValueToID
        {
            set
            {
                // Assigning replaces the whole map: it is cleared first, and null leaves it empty.
                // Entries go through AddValueAndID, so keys equal after trimming collapse into one
                // and the later one enumerated wins. The property has no getter; read it through
                // Values and the lookup methods.
                this.m_dicValueToID.Clear();
                if (null != value)
                {
                    foreach (string strValue in value.Keys)
                    {
                        this.AddValueAndID(strValue, value[strValue]);
                    }
                }
            }
        }

        /// <summary>
        /// 取值集合
        /// </summary>
        public ICollection<string> Values
        {
            get
            {
                // Returns the dictionary's live key collection, so it reflects later additions and
                // clearing.
                return this.m_dicValueToID.Keys;
            }
        }

        /// <summary>
        /// 插入取值和ID(如果已存在则覆盖)
        /// </summary>
        /// <param name="strValue">取值</param>
        /// <param name="strID">ID</param>
        public void AddValueAndID(string strValue, string strID)
        {
            // Indexer assignment adds or overwrites; a null value or ID throws at Trim.
            this.m_dicValueToID[strValue.Trim()] = strID.Trim();
        }

        /// <summary>
        /// 根据取值返回ID
        /// </summary>
        /// <param name="strValue">取值</param>
        /// <returns>ID</returns>
        public string GetIDByValue(string strValue)
        {
            // Compares the trimmed input with each key by exact, case-sensitive ordinal equality;
            // with { "Low": "1" }, " Low " returns "1" while "low" finds no match.
            foreach (string strThisValue in this.m_dicValueToID.Keys)
            {
                if (string.Equals(strValue.Trim(), strThisValue))
                {
                    return this.m_dicValueToID[strThisValue];
                }
            }

            // With no match the trimmed input itself comes back, so with the map above "High"
            // gives "High".
            return strValue.Trim();
        }

        /// <summary>
        /// 根据ID返回取值
        /// </summary>
        /// <param name="strID">ID</param>
        /// <returns>取值</returns>
        public string GetValueByID(string strID)
        {
            // IDs need not be unique; when several keys share an ID, the first key in the
            // dictionary's enumeration order is returned.
            foreach (string strValue in this.m_dicValueToID.Keys)
            {
                if (string.Equals(strID.Trim(), this.m_dicValueToID[strValue]))
                {
                    return strValue;
                }
            }

            // No match returns the trimmed ID, the same fallback GetIDByValue uses.
            return strID.Trim();
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        private string m_strDateType = string.Empty;

        /// <summary>
        /// 单位
        /// </summary>
        private string m_strUnit = string.Empty;

        /// <summary>
        /// 默认值
        /// </summary>
        private string m_strDefaultValue = string.Empty;

        /// <summary>
        /// 描述
        /// </summary>
        private string m_strComments = string.Empty;

        /// <summary>
        /// 取值和ID的关系
        /// </summary>
        private Dictionary<string, string> m_dicValueToID = new Dictionary<string, string>();
    }
}
