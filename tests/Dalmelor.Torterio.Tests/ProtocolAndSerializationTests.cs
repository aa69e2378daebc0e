/*
 * Round-trips data through the framework's wire formats and checks that the output matches the
 * input. The formats are the text command protocol with its implicit string conversions, the
 * compressors read against one another, a chunked file transfer over an in-memory endpoint, and
 * binary serialization of plain values and of the string, table and set wrappers. In each test a
 * value goes through a writer and then a reader from the other side, so a change to any one format
 * shows up on the reading side. Only the file-transfer test touches the disk, in a temporary
 * folder it deletes at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Dalmelor.Torterio.Framework.Commander;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Compress;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.FileTransfer;
using Dalmelor.Torterio.Framework.Serialize;
using CommandType = Dalmelor.Torterio.Framework.Commander.CommandType;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// F1 to F4: the command text protocol, compression, binary serialization and the wire wrappers.
    /// </summary>
    public class ProtocolAndSerializationTests
    {
        [Fact]
        public void CommandTextProtocolRoundTrips()
        {
            // Converting a CommandArgsObj to string gives the command name, one space, then the
            // arguments joined by commas with no quoting. The empty last argument still leaves its
            // trailing comma.
            string strRaw = new CommandArgsObj(CommandType.LOGIN, "alice", 42, "");
            Assert.Equal("LOGIN alice,42,", strRaw);

            // The implicit conversion from string parses the same text back. The empty third
            // argument comes back as an empty string, so the argument count survives the round
            // trip.
            CommandArgsObj udtParsed = strRaw;
            Assert.Equal(CommandType.LOGIN, udtParsed.CommandType);
            Assert.Equal(new[] { "alice", "42", "" }, udtParsed.CommandArgs);

            CommandArgsObj udtBare = new CommandArgsObj();
            // A lower-case command name with no arguments is still accepted, and parsing reports
            // true.
            Assert.True(udtBare.ParseRawCommandMessage("keep_alive"));
            Assert.Equal(CommandType.KEEP_ALIVE, udtBare.CommandType);
            // An unknown command name makes parsing return false instead of throwing.
            Assert.False(udtBare.ParseRawCommandMessage("NO_SUCH_COMMAND a,b"));
            // Converting an empty string gives null, so callers of the implicit conversion must
            // check for it.
            Assert.Null((CommandArgsObj)"");

            // A CommandResult travels as a CommandResultProxy. The implicit conversions to and
            // from the proxy surround the binary round trip, and each of the five fields is
            // checked so a field the proxy loses fails the test.
            CommandResult udtResult = new CommandResult(CommandType.LOGIN_FAIL, false, "detail", CommandErrorCode.ArgumentError, "bad user");
            CommandResultProxy udtProxy = udtResult;
            CommandResult udtBack = (CommandResultProxy)MyMethods.BinaryDeserialize(MyMethods.BinarySerialize(udtProxy));
            Assert.Equal(CommandType.LOGIN_FAIL, udtBack.CommandType);
            Assert.False(udtBack.IsSucceed);
            Assert.Equal("detail", udtBack.Result);
            Assert.Equal(CommandErrorCode.ArgumentError, udtBack.CommandErrorCode);
            Assert.Equal("bad user", udtBack.Message);
        }

        [Fact]
        public void EachCompressorReadsWhatTheOthersWrite()
        {
            // This is 70,017 bytes, more than 65,536, with a distinct tail after the repeated run,
            // so a decompressor that stops early loses the tail and the comparison fails.
            byte[] bytData = Encoding.UTF8.GetBytes(new string('x', 70000) + "end of drive test");
            ICompressHelper udtPlain = new CompressHelper();
            ICompressHelper udtGZip = new GZipCompressHelper();

            // The second argument is how many bytes of the array to pack; the full length packs
            // all of it.
            byte[] bytPacked = udtPlain.Compress(bytData, bytData.Length);
            Assert.True(bytPacked.Length < bytData.Length);
            // Cross-reading: the GZip helper must decode what CompressHelper wrote, and the
            // reverse is checked at the end.
            Assert.Equal(bytData, udtGZip.Decompress(bytPacked, bytPacked.Length));

            bytPacked = udtGZip.Compress(bytData, bytData.Length);
            // The static helpers of MyMethods and TorterioUtils are also paired across the two
            // classes, so each of the four writers is read by a reader of another kind.
            Assert.Equal(bytData, MyMethods.Decompress(bytPacked));
            Assert.Equal(bytData, TorterioUtils.Decompress(MyMethods.Compress(bytData)));
            bytPacked = TorterioUtils.Compress(bytData);
            Assert.Equal(bytData, udtPlain.Decompress(bytPacked, bytPacked.Length));
        }

        /// <summary>
        /// A remote file endpoint in memory: each file is the list of chunks written to it, read back in order.
        /// </summary>
        private class MemoryRemoteFiles : IRemotingFileTransfer
        {
            /// <summary>
            /// Keyed by remote file name. Each Write call appends one chunk, so the chunk count
            /// shows how many writes an upload made.
            /// </summary>
            internal Dictionary<string, List<byte[]>> m_dicFile = new Dictionary<string, List<byte[]>>();
            /// <summary>
            /// The chunk list of the file opened last. TryGetValue leaves it null for an unknown
            /// name, and CloseFile resets it to null.
            /// </summary>
            private List<byte[]> m_lstOpen = null;
            /// <summary>
            /// Index of the next chunk Read hands out; OpenRead resets it to zero.
            /// </summary>
            private int m_intRead = 0;

            public ICompressHelper CompressHelper { get { return new GZipCompressHelper(); } }
            public bool OpenRead(string strFileFullName) { m_intRead = 0; return m_dicFile.TryGetValue(strFileFullName, out m_lstOpen); }
            public long GetReadFileLength() { return m_lstOpen.Sum(a => a.Length); }
            /// <summary>
            /// Returns the chunks in write order, then an empty array and a length of 0 on every
            /// later call.
            /// </summary>
            public int Read(out byte[] arrayData) { arrayData = (m_intRead < m_lstOpen.Count) ? m_lstOpen[m_intRead++] : new byte[0]; return arrayData.Length; }
            public bool OpenWrite(string strFileFullName) { m_dicFile[strFileFullName] = m_lstOpen = new List<byte[]>(); return true; }
            /// <summary>
            /// Only the first length bytes are copied, so bytes past length in the caller's buffer
            /// never reach the stored file.
            /// </summary>
            public void Write(ref byte[] arrayData, int length) { m_lstOpen.Add(arrayData.Take(length).ToArray()); }
            public void CloseFile() { m_lstOpen = null; }
            public void Dispose() { }
        }

        [Fact]
        public void FileTransferUploadsAndDownloadsThroughTheRemoteEndpoint()
        {
            string strFolder = TestSupport.NewFolder();
            string strLocal = Path.Combine(strFolder, "drive.csv");
            // The numbers 0 to 19,999, each followed by a comma, make 108,890 bytes: 20 + 270 +
            // 3,600 + 45,000 + 60,000.
            byte[] bytData = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Range(0, 20000).Select(i => i + ",")));
            File.WriteAllBytes(strLocal, bytData);
            MemoryRemoteFiles udtRemote = new MemoryRemoteFiles();
            // RemotingFileTransfer is reached by name and reflection. Non-public constructors are
            // included, and the instance is built around the in-memory endpoint.
            Type typeTransfer = typeof(IRemotingFileTransfer).Assembly.GetType("Dalmelor.Torterio.Framework.FileTransfer.RemotingFileTransfer");
            object objTransfer = Activator.CreateInstance(typeTransfer, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { udtRemote }, null);

            // The next assertion requires more than one stored chunk, so the 108,890-byte file
            // must be written in several Write calls.
            typeTransfer.GetMethod("Upload").Invoke(objTransfer, new object[] { strLocal, "remote/drive.csv" });
            Assert.True(1 < udtRemote.m_dicFile["remote/drive.csv"].Count);
            string strSaved = Path.Combine(strFolder, "saved.csv");
            // The target is first filled with 100 bytes more than the data. The byte comparison
            // then fails unless Download leaves no stale tail of an existing longer file.
            File.WriteAllText(strSaved, new string('x', bytData.Length + 100));
            typeTransfer.GetMethod("Download").Invoke(objTransfer, new object[] { "remote/drive.csv", strSaved });
            Assert.Equal(bytData, File.ReadAllBytes(strSaved));
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void BinarySerializationRoundTrips()
        {
            List<string> lstValue = new List<string> { "CDMA", "EVDO" };

            // Each helper reads back only its own output here; the plain and zipped formats are
            // never mixed.
            SerializeHelper<List<string>> udtHelper = new SerializeHelper<List<string>>();
            Assert.Equal(lstValue, udtHelper.Deserialize(udtHelper.Serialize(lstValue)));

            SerializeWithZipHelper<List<string>> udtZipHelper = new SerializeWithZipHelper<List<string>>();
            Assert.Equal(lstValue, udtZipHelper.Deserialize(udtZipHelper.Serialize(lstValue)));

            // MyMethods writes and TorterioUtils reads, so the two classes must agree on the
            // binary format of SerializeObject.
            byte[] bytWrapped = MyMethods.BinarySerialize(new SerializeObject<List<string>>(lstValue));
            SerializeObject<List<string>> udtBack = (SerializeObject<List<string>>)TorterioUtils.BinaryDeserialize(bytWrapped);
            Assert.Equal(lstValue, udtBack.Value);

            // A wrapped null comes back as a null Value rather than an empty list or an exception.
            byte[] bytNull = MyMethods.BinarySerialize(new SerializeObject<List<string>>(null));
            Assert.Null(((SerializeObject<List<string>>)TorterioUtils.BinaryDeserialize(bytNull)).Value);
        }

        [Fact]
        public void WrappersSurviveSerializationBelowAndAboveTheCompressionThreshold()
        {
            // The counts give strings of 30 and 30,000 characters and tables of 3 and 3,000 rows.
            // Only the larger count is also checked for a compressed size.
            foreach (int intCount in new[] { 3, 3000 })
            {
                string strValue = new string('k', intCount * 10);
                // After deserialization the wrapper is converted back to string with an explicit
                // cast.
                byte[] bytString = MyMethods.BinarySerialize(new WrappedString(strValue));
                Assert.Equal(strValue, (string)(WrappedString)MyMethods.BinaryDeserialize(bytString));

                DataTable dtbTable = new DataTable("Kpi");
                dtbTable.Columns.Add("Name", typeof(string));
                dtbTable.Columns.Add("Value", typeof(double));
                for (int intIndex = 0; intIndex < intCount; intIndex++)
                {
                    dtbTable.Rows.Add("Rx" + intIndex, intIndex * 0.5);
                }
                // The wrapper converts to DataTable implicitly. The last row's Value is (intCount
                // - 1) * 0.5, which is 1.0 for 3 rows and 1499.5 for 3,000.
                DataTable dtbBack = (WrappedDataTable)MyMethods.BinaryDeserialize(MyMethods.BinarySerialize(new WrappedDataTable(dtbTable)));
                Assert.Equal(intCount, dtbBack.Rows.Count);
                Assert.Equal((intCount - 1) * 0.5, dtbBack.Rows[intCount - 1]["Value"]);

                DataSet dtsSet = new DataSet("Survey");
                // Each pass builds a new table, so adding it to a new set never finds it already
                // owned by another DataSet.
                dtsSet.Tables.Add(dtbTable);
                DataSet dtsBack = (WrappedDataSet)MyMethods.BinaryDeserialize(MyMethods.BinarySerialize(new WrappedDataSet(dtsSet)));
                // Rows are looked up by table name and then by index, so the set wrapper must keep
                // the table's name as well as its rows.
                Assert.Equal("Rx" + (intCount - 1), dtsBack.Tables["Kpi"].Rows[intCount - 1]["Name"]);

                if (intCount > 100)
                {
                    // Uncompressed, 30,000 characters take at least 30,000 bytes, so a result
                    // under 3,000 bytes is only possible in compressed form.
                    Assert.True(bytString.Length < strValue.Length / 10);
                }
            }
        }
    }
}
