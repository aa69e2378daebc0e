/*
 * Holds shared string keys as static readonly fields, together with one fixed early DateTime and
 * one numeric multiplier. The class has no behaviour of its own. Its empty constructor only allows
 * creating an instance, even though every field is static.
 */
using System;

namespace Dalmelor.Torterio.Report
{
    public class ConditionConst
    {
        public ConditionConst()
        {
        }

        public static readonly String CALL_DROP = "CallDrop";

        public static readonly String BASIC_COVERAGE_RATE = "BasicCoverageRate";

        public static readonly String ACCESS_SUCCESS_RATE = "AccessSuccessRate";

        public static readonly String VOICE_QUALITY = "VoiceQuality";

        public static readonly String CONNECT_ECIO_Rate = "ConnetECIoRate";

        public static readonly String FORWARD_DOWNLOAD_AVERAGE_RATE = "ForwardDownLoadAverageRate";

        public static readonly String REVERSE_UPLOAD_AVERAGE_RATE = "ReverseUpLoadAverageRate";

        public static readonly String CELL_SITE_UPDATE = "CellSiteUpdate";

        public static readonly String DRIVE_TEST_UPDATE = "DriveTestUpdate";

        public static readonly String DRIVE_TEST_DATA_INTERPRETATION_ERROR = "DriveTestDataInterpretationErrors";

        public static readonly String CDT_DATA_INTERPRETATION = "CDTDataInterpretationErrors";

        public static readonly String NOT_ENOUGH_HARD_DISK_SAPCE = "NotEnoughHardDiskSpace";

        public static readonly String EVDO_CoverageRate = "EVDOCoverageRate";

        public static readonly String ConnectionReleaseFailureNum = "ConnectionReleaseFailureNum";

        public static readonly String ConnectionAttemptFailureNum = "ConnectionAttemptFailureNum";

        public static readonly String NONE = "None";

        /// <summary>
        /// Parsed with the current culture when the class is first used.
        /// MultiReportBasicInfo.LoadData writes the same 1900-1-1 midnight value as its own literal
        /// and compares against it to mark a time not yet set.
        /// </summary>
        public static readonly DateTime Min_DataTime = DateTime.Parse("1900-1-1 00:00:00");

        public static readonly Double File_Length_Multiplier = 0;
    }
}
