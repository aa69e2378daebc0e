/*
 * Base record describing a file: its FileType, its source, server and original names, size,
 * uploader, technology, region and location ids, keywords, upload time and cause, MD5 text and
 * notes. Every value sits in a protected field behind a plain get/set property with no validation,
 * so derived classes can also read or set the fields directly. The only required input is the
 * FileType given to the constructor; all other fields start from fixed defaults.
 */
namespace Dalmelor.Torterio.Framework.Net
{
	using System;

	using Dalmelor.Torterio.Framework.Common;

	/// <summary>
	/// 抽象文件信息
	/// 
	/// v1.0.0.0
	/// </summary>
	public abstract class AbstractFileInfo
	{
		/// <summary>
		/// Field initializers run before this body, so m_udtFileType briefly holds FileType.None
		/// and then takes the given type; every other field keeps its initializer value.
		/// </summary>
		public AbstractFileInfo(FileType udtFileType)
		{
			m_udtFileType = udtFileType;
		}

		// 成员
		#region
		/// <summary>
		/// 文件类型
		/// </summary>
        protected FileType m_udtFileType = FileType.None;
        /// <summary>
        /// 源文件名
        /// </summary>
        protected string m_strSrcFileFullName = string.Empty;
        /// <summary>
        /// 服务器文件名
        /// </summary>
        protected string m_strSrvFileName = string.Empty;
        /// <summary>
        /// 原始文件名
        /// </summary>
        protected string m_strOriginalFileName = string.Empty;
        /// <summary>
        /// 操作用户名   
        /// </summary>
        protected string m_strUserLoginName = string.Empty;
        /// <summary>
        /// 文件大小
        /// </summary>
        protected long m_lngFileSize = 0;
        /// <summary>
        /// 技术类型
        /// </summary>
        protected int m_intTechnologyID = -1;
        /// <summary>
        /// 地区
        /// </summary>
        protected int m_intRegionID = -1;
        /// <summary>
        /// 关键字
        /// </summary>
        protected string m_strKeywords = string.Empty;
        /// <summary>
        /// 上传时间
        /// </summary>
        protected DateTime m_dtmUploadTime = DateTime.Now;
        /// <summary>
        /// 上传原因
        /// </summary>
        protected string m_strUploadCause = string.Empty;
        /// <summary>
        /// 文件md5值
        /// </summary>
        protected string m_strMd5Code = string.Empty;
        /// <summary>
        /// 备注
        /// </summary>
        protected string m_strNotes = string.Empty;

        /// <summary>
        /// Location id; like the technology and region ids it starts at -1 until a caller sets it.
        /// </summary>
        protected int m_intLocationID = -1;
		#endregion

		// 属性
		#region
		/// <summary>
		/// 文件类型
		/// </summary>
		public FileType FileType
		{
			get
			{
				return m_udtFileType;
			}

			// Any FileType value is accepted, including combined ones built by
			// FileTypeUtils.AtttachFileType, whose last decimal digit carries the additional type.
			// FileTypeUtils.IsZip and DetachOriginalFileType read that digit back.
			set
			{
				m_udtFileType = value;
			}
        }
        /// <summary>
        /// 源文件名
        /// </summary>
        public string SrcFileFullName
        {
            get
            {
                return m_strSrcFileFullName;
            }

            set
            {
                m_strSrcFileFullName = value;
            }
        }
        /// <summary>
        /// 服务器文件名
        /// </summary>
        public string SrvFileName
        {
            get
            {
                return m_strSrvFileName;
            }

            // Server, source and original names are independent strings; setting one does not
            // derive or update the others.
            set
            {
                m_strSrvFileName = value;
            }
        }
        /// <summary>
        /// 原始文件名
        /// </summary>
        public string OriginalFileName
        {
            get
            {
                return m_strOriginalFileName;
            }

            set
            {
                m_strOriginalFileName = value;
            }
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize
        {
            get
            {
                return m_lngFileSize;
            }

            // The size is stored as given; nothing here checks it against the file named by
            // SrcFileFullName.
            set
            {
                m_lngFileSize = value;
            }
        }        /// <summary>
        /// 操作用户名   
        /// </summary>
        public string UserLoginName
        {
            get
            {
                return m_strUserLoginName;
            }

            set
            {
                m_strUserLoginName = value;
            }
        }
        /// <summary>
        /// 技术类型
        /// </summary>
        public int TechnologyID
        {
            get
            {
                return m_intTechnologyID;
            }

            // Ids accept any int, negative values included.
            set
            {
                m_intTechnologyID = value;
            }
        }
        /// <summary>
        /// 地区
        /// </summary>
        public int RegionID
        {
            get
            {
                return m_intRegionID;
            }

            set
            {
                m_intRegionID = value;
            }
		}
		public int LocationID
		{
			get
			{
				return m_intLocationID;
			}
			set
			{
				m_intLocationID = value;
			}
		}
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keywords
        {
            get
            {
                return m_strKeywords;
            }

            set
            {
                // Keywords are kept as a single string; no separator is parsed here.
                m_strKeywords = value;
            }
        }
        /// <summary>
        /// 上传时间
        /// </summary>
        public DateTime UploadTime
        {
            get
            {
                return m_dtmUploadTime;
            }

            // The default is DateTime.Now, captured in local time when the instance is created
            // rather than when the file is uploaded; set this to record the real upload time.
            set
            {
                m_dtmUploadTime = value;
            }
        }
        /// <summary>
        /// 上传原因
        /// </summary>
        public string UploadCause
        {
            get
            {
                return m_strUploadCause;
            }

            set
            {
                m_strUploadCause = value;
            }
        }
        /// <summary>
        /// 文件md5值
        /// </summary>
        public string Md5Code
        {
            get
            {
                return m_strMd5Code;
            }

            // Stored as plain text exactly as supplied; this class neither computes nor compares
            // any hash.
            set
            {
                m_strMd5Code = value;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Notes
        {
            get
            {
                return m_strNotes;
            }

            set
            {
                m_strNotes = value;
            }
        }

		
		#endregion
	}
}
