using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference
{
    /// <summary>
    /// Creates the database command service from the database settings under System Files\Configure.
    /// </summary>
    public static class DbCommandServiceFactory
    {
        #region Public methods

        /// <summary>
        /// Reads the database settings and returns an AdoDbCommander that serves every call.
        /// </summary>
        /// <returns>The database command service</returns>
        public static IDbCommandService Create()
        {
            XmlHelper udtXmlHelper = new XmlHelper();
            if (!udtXmlHelper.Load(m_strDbConfigureFileName))
            {
                throw new System.IO.FileLoadException(m_strDbConfigureFileName);
            }

            string strConnectionText = string.Format(
                GetValue(udtXmlHelper, DbReadOnly.Database_Default_ConnectionText),
                GetValue(udtXmlHelper, DbReadOnly.Database_Default_UserName),
                GetValue(udtXmlHelper, DbReadOnly.Database_Default_Password));

            AdoDbCommander.SetDbConnectionInfo(new DbConnectionInfo(GetValue(udtXmlHelper, DbReadOnly.Database_Default_Provider), strConnectionText));

            return new AdoDbCommander();
        }

        #endregion

        #region Private

        /// <summary>
        /// Text of the element named by the key under the Configure root of the settings file
        /// </summary>
        private static string GetValue(XmlHelper udtXmlHelper, string strKey)
        {
            return udtXmlHelper.GetInnerTextByPath("/Configure/" + strKey, string.Empty);
        }

        /// <summary>
        /// Database settings file
        /// </summary>
        private static readonly string m_strDbConfigureFileName = PathReadonly.m_strConfigurePath + @"\DbServer_Configure.xml";

        #endregion
    }
}
