namespace Dalmelor.Torterio.Framework.Common
{
    /// <summary>
    /// 文件规则类型定义
    /// </summary>
    public class FileRuleTypeDefine
    {
        /// <summary>
        /// 替换原文件
        /// </summary>
        public const string REPLACE = "Replace";

        /// <summary>
        /// 如果存在就忽略
        /// </summary>
        public const string EXIST_AND_SKIP = "ExistAndSkip";

        /// <summary>
        /// MainApp.dll文件
        /// </summary>
        public const string MAIN_APP = "MainApp";
    }
}
