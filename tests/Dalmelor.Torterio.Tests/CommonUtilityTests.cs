/*
 * Exercises the common framework helpers through their public calls. Test templates are copied
 * from a master, written to XML and read back, then mapped onto the master again. Conversion, path
 * and display-string helpers are checked against fixed expected values. Event XML files are read
 * into one table, the keep-alive writer is opened twice on one file, and a server connection's URL
 * and validity checks are probed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Common.TestTemplate;
using Xunit;

using static Dalmelor.Torterio.Tests.TestSupport;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// F8 to F12: test templates, conversions and paths, event data, the keep-alive file and server connections.
    /// </summary>
    public class CommonUtilityTests
    {
        [Fact]
        public void TestTemplateWritesReadsAndMapsMasterValues()
        {
            // The master holds the attribute's display values, while the template copied from it
            // holds their IDs, so "Short call" is expected to come across as "2".
            TestTemplateMaster udtMaster = new TestTemplateMaster();
            udtMaster.Name = "Voice";
            udtMaster.Type = 2;
            MyAttributeInfoEx udtMode = new MyAttributeInfoEx();
            udtMode.Name = "CallMode";
            udtMode.AddValueAndID("Long call", "1");
            udtMode.AddValueAndID("Short call", "2");
            udtMode.Value = "Short call";
            // udtMode is kept so that after UpdateTestTemplateMaster the test can see the master's
            // own attribute object change.
            udtMaster.DicNameToMyAttributeInfoExs[udtMode.Name] = udtMode;

            TestTemplateInfo udtTemplate = TestTemplateHelper.CopyTestTemplateMaster(udtMaster);
            Assert.Equal("2", udtTemplate.DicNameToMyAttributeInfos["CallMode"].Value);

            string strFile = Path.Combine(NewFolder(), "sub", "Voice.xml");
            udtTemplate.WriteToXml(strFile);
            TestTemplateInfo udtRead = new TestTemplateInfo();
            udtRead.ReadFromXml(strFile);
            Assert.Equal("Voice", udtRead.Name);
            Assert.Equal(2, udtRead.Type);
            Assert.Equal("2", udtRead.DicNameToMyAttributeInfos["CallMode"].Value);

            // A round trip through the XML string gives a separate template. Setting its ID to "1"
            // and updating the master maps the ID back to the display value "Long call".
            TestTemplateInfo udtFromText = TestTemplateHelper.FromXmlStr(TestTemplateHelper.ToXmlStr(udtRead));
            udtFromText.DicNameToMyAttributeInfos["CallMode"].Value = "1";
            TestTemplateHelper.UpdateTestTemplateMaster(udtFromText, udtMaster);
            Assert.Equal("Long call", udtMode.Value);
            // Text that is not XML yields null rather than an exception, while reading a file that
            // does not exist does throw.
            Assert.Null(TestTemplateHelper.FromXmlStr("not xml"));
            Assert.Throws<FileNotFoundException>(() => udtRead.ReadFromXml(strFile + ".missing"));
        }

        [Fact]
        public void ConversionsPathsAndDisplayStrings()
        {
            // ToTestType is expected to ignore surrounding spaces and case, and ToInt32 falls back
            // to the given 7 when the text does not parse.
            Assert.Equal(TestType.HotspotTest, MyConvert.ToTestType(" hotspottest "));
            Assert.Equal(FileType.DTFile_EVENT, MyConvert.ToFileType("DTFile_Event"));
            Assert.Equal(7, MyConvert.ToInt32("x", 7));
            // 513 is turned into bytes and back, so this checks that ToDataTypeValue reads the
            // bytes in the order BitConverter wrote them.
            Assert.Equal(513, MyConvert.ToDataTypeValue<int>(BitConverter.GetBytes(513)));

            // A zipped type combines the original type with ZipFile, and the Detach calls pull
            // each part back out. A type with nothing attached comes back unchanged from
            // DetachAdditionalFileType.
            FileType udtZipped = FileTypeUtils.AtttachFileType(FileType.DTFile, FileType.ZipFile);
            Assert.Equal(FileType.DTFile_ZIP, udtZipped);
            Assert.True(FileTypeUtils.IsZip(udtZipped));
            Assert.Equal(FileType.DTFile, FileTypeUtils.DetachOriginalFileType(udtZipped));
            Assert.Equal(FileType.ZipFile, FileTypeUtils.DetachAdditionalFileType(udtZipped));
            Assert.Equal(FileType.DTFile, FileTypeUtils.DetachAdditionalFileType(FileType.DTFile));
            Assert.Equal(FileType.CDTFile_Zip, FileTypeUtils.StrIntValueConvertToFileType("4001"));

            // A bare file name given to AdjustFileFullName is placed inside the folder of the
            // given kind.
            Assert.Equal(Application.StartupPath + "\\Temporary Files", MyPath.GetFolderPath(SpecialFolderType.TemporaryFiles));
            Assert.Equal(MyPath.GetFolderPath(SpecialFolderType.Template) + Path.DirectorySeparatorChar + "Survey.tpl",
                MyPath.AdjustFileFullName("Survey.tpl", SpecialFolderType.Template));

            Assert.Equal("a,b,c", MyMethods.GetStringExpress(new List<string> { "a", "b", "c" }));
            Assert.Equal("a &lt; b &amp; c", MyMethods.ReplaceKeyword("a < b & c"));
            Assert.Equal("Spot Test", TorterioUtils.GetTestTypeDisplayString(TestType.HotspotTest));
            Assert.Equal(ProblemType.PilotPollution, TorterioUtils.GetProblemTypeByDisplayString(TorterioUtils.GetDisplayStringByProblemType(ProblemType.PilotPollution)));
            Assert.True(TorterioUtils.IsInsensitiveEqual(" Evdo", "EVDO "));

            string strFolder = NewFolder();
            string strFile = Path.Combine(strFolder, "a.txt");
            File.WriteAllText(strFile, "x");
            Assert.Equal(Path.Combine(strFolder, "a"), MyMethods.RemoveExtension(strFile));
            // The first rename moves the file into a folder not yet made. The second fails because
            // the source file is gone.
            Assert.True(MyMethods.RenameFile(strFile, Path.Combine(strFolder, "deep", "b.txt")));
            Assert.False(MyMethods.RenameFile(strFile, Path.Combine(strFolder, "c.txt")));
            Assert.True(MyMethods.VerifyFileNameValidOrExistsAndDelete(Path.Combine(strFolder, "deep", "b.txt")));
            Assert.False(File.Exists(Path.Combine(strFolder, "deep", "b.txt")));

            // Column numbers are 1-based and 0 gives an empty string. 27 is one full run of A to Z
            // plus one, giving AA. 52 is A followed by the 26th letter Z. 703 is 26 × 26 + 26 + 1,
            // the first three-letter name.
            Assert.Equal("", MyMethods.ConvertExcelColumnIndexToStr(0));
            Assert.Equal("AA", MyMethods.ConvertExcelColumnIndexToStr(27));
            Assert.Equal("AZ", MyMethods.ConvertExcelColumnIndexToStr(52));
            Assert.Equal("AAA", MyMethods.ConvertExcelColumnIndexToStr(703));
        }

        [Fact]
        public void EventDataIsReadWithTheShippedSchemaAndMerged()
        {
            string strFolder = NewFolder();
            string strFirst = Path.Combine(strFolder, "first.xml");
            string strSecond = Path.Combine(strFolder, "second.xml");
            // Two files are read so the test can check that rows from both end up in one table,
            // three in all.
            File.WriteAllText(strFirst, "<NewDataSet><Event><EventType>1003</EventType><CallType>Outgoing</CallType></Event>"
                + "<Event><EventType>1006</EventType><CallType>Incoming</CallType></Event></NewDataSet>");
            File.WriteAllText(strSecond, "<NewDataSet><Event><EventType>1005</EventType><CallType>Outgoing</CallType></Event></NewDataSet>");

            DataTable dtbEvents = TorterioUtils.GetEventData(new List<string> { strFirst, strSecond });
            Assert.Equal(3, dtbEvents.Rows.Count);
            // EventType comes back as int, so the filter below compares it as a number and not as
            // text.
            Assert.Equal(typeof(int), dtbEvents.Columns["EventType"].DataType);
            Assert.Single(dtbEvents.Select("CallType = 'Outgoing' AND EventType = 1005"));
            // A file that does not exist yields an empty table rather than an exception.
            Assert.Empty(TorterioUtils.GetEventData(Path.Combine(strFolder, "none.xml")).Rows);
        }

        [Fact]
        public void KeepAliveFileAppendsLines()
        {
            string strFile = Path.Combine(NewFolder(), "keepalive.log");
            using (KeepAliveFileWriter udtWriter = new KeepAliveFileWriter())
            {
                udtWriter.Open(strFile);
                udtWriter.WriteLine("first");
                udtWriter.Close();
            }
            KeepAliveFileWriter udtAgain = new KeepAliveFileWriter();
            // A line written before Open is dropped, and the second Open adds to the file instead
            // of starting it over, so the file ends with exactly the two lines.
            udtAgain.WriteLine("ignored before open");
            udtAgain.Open(strFile);
            udtAgain.WriteLine("second");
            udtAgain.Close();
            Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(strFile));
        }

        [Fact]
        public void ServerConnectionBuildsItsUrlAndChecksItsParts()
        {
            ServerConnectionInfo udtServer = new ServerConnectionInfo();
            udtServer.Name = " Db ";
            udtServer.ChannelType = "tcp";
            udtServer.IpAddress = "127.0.0.1";
            udtServer.Port = "8085";
            udtServer.ServicePort = "8086";
            udtServer.InterfaceUrl = "DbCommandService";
            // The URL takes the channel type in capitals and uses ServicePort, not Port.
            Assert.Equal("TCP://127.0.0.1:8086/DbCommandService", udtServer.RequestUrl);
            Assert.True(udtServer.IsValid());

            // Each bad part is set on its own and then restored, so every false result comes from
            // that one part: an address byte above 255, a port above 65535 and an unknown channel
            // type.
            udtServer.IpAddress = "300.1.2.3";
            Assert.False(udtServer.IsValid());
            udtServer.IpAddress = "127.0.0.1";
            udtServer.ServicePort = "70000";
            Assert.False(udtServer.IsValid());
            udtServer.ServicePort = "8086";
            udtServer.ChannelType = "pigeon";
            Assert.False(udtServer.IsValid());
        }
    }
}
