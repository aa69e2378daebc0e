using System.Text;

namespace Dalmelor.Torterio.Framework.Common
{
    /// <summary>
    /// 共同的常数定义
    /// </summary>
    public static class ConstDefinition
    {
        #region 与网络连接相关的参数
        /// <summary>
        /// TCP时长
        /// 120秒 = 120000毫秒
        /// </summary>
        public static readonly int TCP_Data_Timeout_Length = 2 * 60 * 1000;

        /// <summary>
        /// 命令信道的默认TCP连接超时时长
        /// 300秒 = 300000毫秒
        /// </summary>
        public static readonly int TCP_Command_Timeout_Length = 5 * 60 * 1000;

        /// <summary>
        /// 进行TCP连接, 最大的尝试次数
        /// </summary>
        public static readonly int Client_Max_Round = 3;

        /// <summary>
        /// 字符串的编码
        /// </summary>
        public static readonly Encoding Text_Encoding = Encoding.Default;
        #endregion

        #region 与网络连接相关的参数
        /// <summary>
        /// 命令信道 - 缓冲区长度(16K)
        /// </summary>
        public static readonly int Command_Buffer_Length = 16384;

        /// <summary>
        /// 数据信道 - 缓冲区长度(64K)
        /// </summary>
        public static readonly int Data_Buffer_Length = 65536;

        /// <summary>
        /// URL的格式
        /// 协议://ＩＰ:端口/程序名
        /// </summary>
        public static readonly string RequestUrl = @"{0}://{1}:{2}/{3}";
        #endregion
    }
}
