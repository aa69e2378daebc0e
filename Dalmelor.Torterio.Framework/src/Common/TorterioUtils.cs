/*
 * Gathers static helpers: display names for test and problem types, loading of event XML files
 * into a DataTable, binary serialization, GZip compression and their reverse, and opening a copy
 * of a workbook in a visible Excel window. The display-name lookups share two dictionaries that
 * Initialize fills lazily, and each lookup calls it first. Because the byte helpers take and
 * return byte arrays, they chain as BinarySerialize then Compress, and Decompress then
 * BinaryDeserialize, and each returns null for null input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.IO.Compression;
using Janus.Windows.GridEX;
using Microsoft.Office.Interop.Excel;

namespace Dalmelor.Torterio.Framework.Common
{
    public static class TorterioUtils
    {
        public static string GetTestTypeDisplayString(TestType udtTestType)
        {
            // Fills the lookup dictionaries on first use; a TestType with no entry gets the
            // generic "Test Type".
            Initialize();
            if (m_dicTestTypeToDisplayString.ContainsKey(udtTestType))
            {
                return m_dicTestTypeToDisplayString[udtTestType];
            }
            return "Test Type";
        }

        public static DataTable GetEventData(string strEventFileName)
        {
            DataTable dtbResult = new DataTable();
            // A missing file yields an empty table with no schema and no rows instead of an error.
            if (System.IO.File.Exists(strEventFileName) == true)
            {
                // The schema is loaded before the data so ReadXml fills the columns defined in the
                // shared schema file rather than inferring them.
                dtbResult.ReadXmlSchema(PathReadonly.m_strEvent_SchemaFileName);
                dtbResult.ReadXml(strEventFileName);
            }

            return dtbResult;
        }

        public static DataTable GetEventData(List<string> lstEventFileName)
        {
            // Null and empty lists both give an empty table.
            if (null == lstEventFileName)
            {
                return new DataTable();
            }

            if (lstEventFileName.Count == 0)
            {
                return new DataTable();
            }

            DataTable dtbResult = GetEventData(lstEventFileName[0]);

            for (int intIndex = 1; intIndex < lstEventFileName.Count; intIndex++)
            {
                // Each later file is merged into the first file's table; DataTable.Merge adds
                // missing columns and, where the schema sets a primary key, updates rows with a
                // matching key instead of adding them.
                dtbResult.Merge(GetEventData(lstEventFileName[intIndex]));
            }

            return dtbResult;
        }


        private static Dictionary<TestType, string> m_dicTestTypeToDisplayString = new Dictionary<TestType, string>();
        private static Dictionary<ProblemType, string> m_dicProblemTypeToDisplayString = new Dictionary<ProblemType, string>();
        /// <summary>
        /// Set by Initialize once both dictionaries are filled, so later calls skip the Add calls,
        /// which would throw on keys already present.
        /// </summary>
        private static bool m_boolInitialized = false;

        public static string GetDisplayStringByProblemType(ProblemType udtProblemType)
        {
            Initialize();
            if (m_dicProblemTypeToDisplayString.ContainsKey(udtProblemType))
            {
                return m_dicProblemTypeToDisplayString[udtProblemType];
            }

            // Unknown problem types map to the empty string, not to a placeholder as for test
            // types.
            return "";
        }

        public static ProblemType GetProblemTypeByDisplayString(string strDisplay)
        {
            Initialize();
            // Reverse lookup by linear scan. The input is trimmed but compared case-sensitively,
            // so " Dropped Call " gives HighDroppedCalls while "dropped call" gives None; a null
            // input throws in Trim.
            foreach(KeyValuePair<ProblemType, string> pair in m_dicProblemTypeToDisplayString)
            {
                if (pair.Value == strDisplay.Trim())
                {
                    return pair.Key;
                }
            }


            return ProblemType.None;
        }


        public static bool IsInsensitiveEqual(string strFirst, string strSecond)
        {
            // Both sides are trimmed and upper-cased, so " abc" equals "ABC "; a null argument
            // throws.
            return strFirst.Trim().ToUpper() == strSecond.Trim().ToUpper();
        }

        public static void Dispose(IDisposable disposedObject)
        {
            // Null is allowed and ignored.
            if (disposedObject != null)
            {
                disposedObject.Dispose();
            }
        }


        /// <summary>
        /// Object serialize.
        /// </summary>
        /// <param name="objSourceTable"></param>
        /// <returns></returns>
        public static byte[] BinarySerialize(Object objSourceTable)
        {
            byte[] result = null;
            // Null input gives null; BinaryFormatter needs the object's type to be [Serializable],
            // as CommandResult is, or Serialize throws.
            if (objSourceTable != null)
            {
                using (MemoryStream streamTable = new MemoryStream())
                {
                    // Write in memory stream.
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(streamTable, objSourceTable);

                    // Save result.
                    result = streamTable.ToArray();

                    // Close And Dispose TableStream.
                    streamTable.Close();
                    streamTable.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Compress byte array.
        /// </summary>
        /// <param name="byteWaitingCompressedArray"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] byteWaitingCompressedArray)
        {
            byte[] result = null;
            // The GZipStream is opened with leaveOpen true and closed before ToArray, because
            // closing it flushes the last compressed block into the memory stream; reading earlier
            // would give truncated data.
            if (byteWaitingCompressedArray != null)
            {
                // Create memory stream.
                using (MemoryStream compressedStream = new MemoryStream())
                {
                    // Create gzip stream.
                    using (GZipStream gzipStream = new GZipStream(compressedStream, CompressionMode.Compress, true))
                    {
                        // Write data
                        gzipStream.Write(byteWaitingCompressedArray, 0, byteWaitingCompressedArray.Length);

                        // Close And Dispose GZipStream.
                        gzipStream.Close();
                        gzipStream.Dispose();

                        // Save result.
                        result = compressedStream.ToArray();

                        // Close and dispose memory stream.
                        compressedStream.Close();
                        compressedStream.Dispose();
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Object unserialize.
        /// </summary>
        /// <param name="binaryArray"></param>
        /// <returns></returns>
        public static object BinaryDeserialize(byte[] binaryArray)
        {
            // Null input gives null; the bytes must be uncompressed BinarySerialize output, so
            // data from Compress has to go through Decompress first.
            if (binaryArray == null)
            {
                return null;
            }

            using (MemoryStream streamTable = new MemoryStream(binaryArray, true))
            {
                // Write in memory stream.
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                return binaryFormatter.Deserialize(streamTable);
            }
        }

        /// <summary>
        /// Decompress byte array.
        /// </summary>
        /// <param name="byteCompressedArray"></param>
        /// <returns></returns>
        public static byte[] Decompress(byte[] byteCompressedArray)
        {
            byte[] result = null;
            // Chunk size for reading; output of any length is gathered by looping over chunks of
            // this size.
            byte[] buffer = new byte[ConstDefinition.Data_Buffer_Length];

            if (byteCompressedArray == null)
            {
                return result;
            }

            using (MemoryStream compressedStream = new MemoryStream(byteCompressedArray, 0, byteCompressedArray.Length))
            {
                using (GZipStream gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress, true))
                {
                    using (MemoryStream decompressedStream = new MemoryStream())
                    {
                        compressedStream.Position = 0;
                        // GZipStream.Read may return fewer bytes than asked, so the loop runs
                        // until it returns 0 at the end of the compressed data.
                        int intLength = gzipStream.Read(buffer, 0, buffer.Length);
                        while (intLength > 0)
                        {
                            decompressedStream.Write(buffer, 0, intLength);
                            intLength = gzipStream.Read(buffer, 0, buffer.Length);
                        }

                        // Close And Dispose GZipStream.
                        gzipStream.Close();
                        gzipStream.Dispose();

                        // Close And Dispose CompressedStream.
                        compressedStream.Close();
                        compressedStream.Dispose();
                        
                        // Save result.
                        result = decompressedStream.ToArray();


                        // Close and dispose DecompressedStream.
                        decompressedStream.Close();
                        decompressedStream.Dispose();
                    }
                }
            }

            return result;
        }

        public static void OpenExcelFile(string strExcelFileFullName, int intSheetIndex)
        {
            if (File.Exists(strExcelFileFullName) == false)
            {
                return;
            }


            // The workbook shown to the user is a temporary copy with the original extension, so
            // edits in Excel do not touch the source file.
            string strTempName = System.IO.Path.ChangeExtension(System.IO.Path.GetTempFileName(), System.IO.Path.GetExtension(strExcelFileFullName));
            File.Copy(strExcelFileFullName, strTempName, true);
            ApplicationClass objExcelApp = new ApplicationClass();
            Workbook objWorkBook = objExcelApp.Workbooks.Open(strTempName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);



            // A workbook with no worksheets is closed again without being shown.
            if (objWorkBook.Worksheets.Count == 0)
            {
                MyMethods.CloseExcelApp(objExcelApp, objWorkBook, null);
                return;
            }



            // Sheet indexes are 1-based as in Excel; 0, a negative index or one past the count is
            // ignored and the workbook is shown without changing its active sheet.
            if (0 < intSheetIndex && intSheetIndex <= objWorkBook.Worksheets.Count)
            {
                ((Worksheet)objWorkBook.Worksheets[intSheetIndex]).Activate();
                // Excel is left running and visible for the user; this method does not close it.
                objExcelApp.Visible = true;
            }
            else
            {
                objExcelApp.Visible = true;
            }


        }


        static void Initialize()
        {
            // Problem display strings must stay distinct, because GetProblemTypeByDisplayString
            // returns the first entry whose text matches, and each enum key may appear once, since
            // Dictionary.Add throws on duplicates.
            if (m_boolInitialized == false)
            {
                // Test type
                m_dicTestTypeToDisplayString.Add(TestType.DriveTest, "Drive Test");
                m_dicTestTypeToDisplayString.Add(TestType.HotspotTest, "Spot Test");
                m_dicTestTypeToDisplayString.Add(TestType.Other, "Other");


                // Problem type.
                m_dicProblemTypeToDisplayString.Add(ProblemType.PoorVoiceQuality, "Poor Voice Quality");
                m_dicProblemTypeToDisplayString.Add(ProblemType.PilotPollution, "Pilot Pollution");
                m_dicProblemTypeToDisplayString.Add(ProblemType.PoorCoverage, "Poor Coverage");
                m_dicProblemTypeToDisplayString.Add(ProblemType.HighDroppedCalls, "Dropped Call");
                m_dicProblemTypeToDisplayString.Add(ProblemType.LowCallSetupRate, "Low Call Setup Rate");
                m_dicProblemTypeToDisplayString.Add(ProblemType.LowThroughput, "Low Throughput");
                m_dicProblemTypeToDisplayString.Add(ProblemType.LowAccessECIO, "Low Access EcIo");
                m_dicProblemTypeToDisplayString.Add(ProblemType.EVDOPoorCoverage, "EVDO PoorCoverage");
                m_dicProblemTypeToDisplayString.Add(ProblemType.HighConnectionReleaseFailure, "High Connection Release Failure");
                m_dicProblemTypeToDisplayString.Add(ProblemType.HighConnectionAttemptFailure, "High Connection Attempt Failure");

                m_boolInitialized = true;
            }
        }
    }
}
