/*
 * Looks up a drive-test theme by name in an XML file that is loaded once, at construction. When a
 * Theme element has that name, it returns a UserThemeData built from that element's Category
 * children; otherwise it returns null.
 */
namespace Dalmelor.Torterio.Utility.Theme
{
    /// <summary>
    /// 路测主题加载器：读取主题文件(System Files\ThemeData\DriveTestTheme.XML)
    /// &lt;DriveTestTheme&gt;&lt;Theme Name="RX Power"&gt;&lt;Category Min="-85" Max="-75" Color="65535"/&gt;...
    /// 每个Category为区间[Min,Max)，缺Min为-INF，缺Max为+INF。
    /// </summary>
    public class RouteTestThemeDataLoader : IThemeDataLoader
    {
        #region 数据成员
        /// <summary>
        /// 主题文件；文件不能读取时没有任何主题
        /// </summary>
        private XmlHelper m_udtXmlHelper = new XmlHelper();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strThemeFileName">主题文件全名</param>
        public RouteTestThemeDataLoader(string strThemeFileName)
        {
            m_udtXmlHelper.Load(strThemeFileName);
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 根据主题名称(指标名称)取得主题；无此主题时为null
        /// </summary>
        public IUserThemeData GetThemeDataByThemeName(string strThemeName)
        {
            // Themes are scanned in file order and the first whose Name equals the requested name
            // (case-sensitive) wins, so a later Theme with the same name is never reached.
            foreach (XmlNodeAdopter udtThemeNode in m_udtXmlHelper.GetNodeList("/DriveTestTheme/Theme"))
            {
                if (udtThemeNode.GetAttribute("Name", "") == strThemeName)
                {
                    return new UserThemeData(strThemeName, udtThemeNode.GetNodeList("/Category"));
                }
            }
            return null;
        }
        #endregion
    }
}
