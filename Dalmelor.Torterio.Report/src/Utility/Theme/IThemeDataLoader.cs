namespace Dalmelor.Torterio.Utility.Theme
{
    /// <summary>
    /// 主题数据加载器
    /// </summary>
    public interface IThemeDataLoader
    {
        /// <summary>
        /// 根据主题名称(指标名称)取得主题；无此主题时为null
        /// </summary>
        IUserThemeData GetThemeDataByThemeName(string strThemeName);
    }
}
