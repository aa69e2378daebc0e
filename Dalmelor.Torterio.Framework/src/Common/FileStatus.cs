/*
 * Enumerates file kinds and processing states. FileType groups kinds in blocks of a thousand, with
 * variants just above the base value (DTFile 2000, DTFile_ZIP 2001). FileStatus numbers normal
 * progress states 0 to 15 and error states from 1000 upward.
 */
namespace Dalmelor.Torterio.Framework.Common
{
    //FileType
    public enum FileType
    {
        None = 0,
        ZipFile = 1,
        MapFile = 1000,
        /// <summary>
        /// DTFile_End, at 2900, sits above the DTFile variants 2000 to 2003 and below CellsiteFile
        /// at 3000.
        /// </summary>
        DTFile = 2000, DTFile_ZIP = 2001, DTFile_EVENT = 2002, DTFile_INDICATE = 2003, DTFile_End = 2900,
        CellsiteFile = 3000, CellsiteFile_Zrc = 3100, CellsiteFile_Xls = 3200,
        CDTFile = 4000, CDTFile_Zip = 4001,
        GDMFile = 5000, GDMFile_Zip = 5001,
        SystemFile = 6000
    }

    public enum FileStatus
    {
        None = 0,
        Prepared = 1,
        Compressing = 2, Compressed = 3,
        Uploading = 4, Uploaded = 5, WaitingParse = 6,

        WaitingDecompressed = 7, Decompressing = 8, Decompressed = 9,
        Parsing = 10, Parsed = 11,
        Enregisting = 12, Enregisted = 13,

        Completed = 14,

        UploadFileCompleteNeedConfirm = 15,

        Error = 1000, NotExist = 1001, NotSupport = 1002,
        CompressError = 1003, UploadError = 1004, DecompressError = 1005,
        ParseError = 1006, EnregisteError = 1007,
        ParseHandlerRuntimeError = 1008 //处理错误
    }

}
