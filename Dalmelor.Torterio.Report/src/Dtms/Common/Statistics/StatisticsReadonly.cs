namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// Names of the statistic conditions in StatisticConfigure.XML. The survey report also uses
    /// them as cell names of its template and as ${...} markers of the mail templates.
    /// </summary>
    public static class StatisticsReadonly
    {
        #region CDMA
        /// <summary>
        /// 覆盖率1(基本覆盖)
        /// </summary>
        public static readonly string Coverage1 = "Coverage1";

        /// <summary>
        /// 覆盖率2(深度覆盖)
        /// </summary>
        public static readonly string Coverage2 = "Coverage2";

        /// <summary>
        /// 覆盖率样本
        /// </summary>
        public static readonly string CoverageSampleCount = "CoverageSample";

        /// <summary>
        /// 语音质量
        /// </summary>
        public static readonly string VOICE_QUALITY = "VoiceQuality";

        /// <summary>
        /// 语音质量样本
        /// </summary>
        public static readonly string VoiceQualitySampleCount = "VoiceQualitySample";

        /// <summary>
        /// 接入EcIo达标
        /// </summary>
        public static readonly string ConnectECIORate = "ConnectEcIo";
        #endregion

        #region EVDO
        /// <summary>
        /// EVDO覆盖
        /// </summary>
        public static readonly string EVDOCoverMileage = "EvdoCoverage";

        /// <summary>
        /// EVDO覆盖样本
        /// </summary>
        public static readonly string EVDOCoverSampleCount = "EvdoCoverageSample";
        #endregion
    }
}
