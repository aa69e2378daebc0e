/*
 * Runs the mail path of the report module end to end against the database and an SMTP server that
 * writes each message as a file into a maildir beside the test binaries. Each test creates its
 * users and rows under random IDs and a GUID tag, runs the sender, and finds the written mail by
 * text that only this run produces. It then checks the recipients, subject, HTML body and
 * attachment. Cleanup sits in finally blocks, and AddUser removes the login before inserting it.
 * The third test only checks subscription, condition and mail-info files and which subscriptions a
 * set of met conditions reaches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Report;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// R12-R14: mail of reports to subscribers, the drive-test upload mail and the subscription files, against
    /// the project's database and the local SMTP server on 127.0.0.1:2525 (maildir Mail beside the tests).
    /// The subscription files shipped under System Files and Temporary Files name the members "surveyor"
    /// and "planner"; the tests insert those users and remove them again.
    /// </summary>
    public class ReportMailTests
    {
        /// <summary>
        /// Each statement gets its own command service, which is disposed right away. A statement
        /// that reports failure fails the test.
        /// </summary>
        private static void Execute(string strSql, params DbParam[] arrParams)
        {
            using (IDbCommandService udtDbCommandService = DbCommandServiceFactory.Create())
            {
                Assert.True(udtDbCommandService.ExecuteNoQuerySQLWithParams(strSql, arrParams));
            }
        }

        /// <summary>
        /// Adds a user with the address LOGIN.TAG@torterio.test and, unless intRegionID is -1, one region.
        /// </summary>
        private static void AddUser(int intUserID, string strLoginName, string strTag, int intRegionID)
        {
            // Removing the login first means a row left by an aborted run cannot give two users
            // the same login, which the subscription files name directly.
            RemoveUser(strLoginName);
            // The address embeds the run's tag, so searching the maildir tells this run's
            // recipients from those of earlier runs.
            Execute("INSERT INTO T_User(UserID, LoginName, UserName, Email) VALUES (@UserID, @LoginName, @LoginName, @Email)",
                new DbParam("@UserID", DbType.Int32, intUserID), new DbParam("@LoginName", DbType.String, strLoginName),
                new DbParam("@Email", DbType.String, strLoginName + "." + strTag + "@torterio.test"));
            if (intRegionID != -1)
            {
                Execute("INSERT INTO T_UserRegion(UserID, RegionID) VALUES (@UserID, @RegionID)",
                    new DbParam("@UserID", DbType.Int32, intUserID), new DbParam("@RegionID", DbType.Int32, intRegionID));
            }
        }

        private static void RemoveUser(string strLoginName)
        {
            DbParam udtLoginName = new DbParam("@LoginName", DbType.String, strLoginName);
            // Region links are keyed by UserID only, so they are found through the login and
            // deleted before the user row.
            Execute("DELETE FROM T_UserRegion WHERE UserID IN (SELECT UserID FROM T_User WHERE LoginName = @LoginName)", udtLoginName);
            Execute("DELETE FROM T_User WHERE LoginName = @LoginName", udtLoginName);
        }

        private static string FindMail(string strText)
        {
            // New messages are the files under Mail/new. Line endings are normalized to \n so
            // callers can search with \n. The first file containing the text is returned, or null
            // when none does.
            foreach (string strFile in Directory.GetFiles(Path.Combine(Application.StartupPath, "Mail", "new")))
            {
                string strMail = File.ReadAllText(strFile).Replace("\r\n", "\n");
                if (strMail.Contains(strText))
                {
                    return strMail;
                }
            }
            return null;
        }

        [Fact]
        public void SurveyReportIsMailedToSubscribersWhoseRegionAndConditionsMatch()
        {
            string strTag = Guid.NewGuid().ToString("N");
            string strFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "r12-" + strTag)).FullName;
            string strName = "r12" + strTag.Substring(0, 10);
            // Next returns 100,000 to 899,999, so IDs are multiples of 10 from 1,000,000 to
            // 8,999,990. Offsets of 1, 2 and 9 therefore never reach another run's base.
            int intID = new Random().Next(100000, 900000) * 10;
            DbParam udtID = new DbParam("@ID", DbType.Int32, intID);
            try
            {
                // The uploaded file lies in region intID; planner works there and subscribes to call drops,
                // surveyor subscribes to every report but works in another region.
                Execute("INSERT INTO T_DriveTest_FileInfo(FileID, OriginalFileName, RegionID) VALUES (@ID, @File, @ID);"
                    + " INSERT INTO T_DriveTest_DeviceInfo(DeviceID, FileID, ParseFileName) VALUES (@ID, @ID, @File)", udtID, new DbParam("@File", DbType.String, strName + ".csv"));
                AddUser(intID + 1, "surveyor", strTag, intID + 9);
                AddUser(intID + 2, "planner", strTag, intID);

                // Two calls, both dropped.
                List<string> lstFile = new List<string> { Path.Combine(strFolder, strName + ".csv") };
                List<string> lstEventFile = new List<string> { Path.Combine(strFolder, strName + "_Event.xml") };
                File.WriteAllLines(lstFile[0], new[] { "RX Power,TX Power,Strongest Ec/Io,F-FCH FER,PN", "-70,0,-6,1,12", "-95,20,-14,6,36" });
                DataTable dtbEvent = new DataTable();
                // The columns come from the shipped event schema. The two rows of event 1005 are
                // the two drops the mail body must count.
                dtbEvent.ReadXmlSchema(PathReadonly.m_strEvent_SchemaFileName);
                dtbEvent.Rows.Add(1005, "Outgoing");
                dtbEvent.Rows.Add(1005, "Outgoing");
                dtbEvent.WriteXml(lstEventFile[0]);

                // The host produces the statistics, the mail body and mail info; the survey report beside the
                // file is attached by its name, so a placeholder stands for it.
                MultiReportDataProducer udtProducer = new MultiReportDataProducer();
                // The three producer steps run with technology 1. ProduceEmailBodyByTemplate
                // leaves NAME_MailInfo.xml beside the CSV file, and MailScanner reads it below.
                Assert.True(udtProducer.ProduceReportData(lstFile, new List<string> { strName + ".csv" }, lstEventFile, 1));
                udtProducer.AnalyseTrouble(1);
                udtProducer.ProduceEmailBodyByTemplate(1);
                File.WriteAllText(Path.Combine(strFolder, strName + "_MultiReport.xls"), "survey report");

                // The host address passed in is later used to find this message among the maildir
                // files.
                new MailScanner().Process(Path.Combine(strFolder, strName + "_MailInfo.xml"), new List<string> { "host." + strTag + "@torterio.test" });

                string strMail = FindMail("host." + strTag + "@torterio.test");
                Assert.NotNull(strMail);
                Assert.Contains("planner." + strTag + "@torterio.test", strMail);
                // surveyor subscribes to every report but works in another region, so its absence
                // shows that the region filter applies.
                Assert.DoesNotContain("surveyor." + strTag, strMail);
                Assert.Contains("Subject: Drive Survey of City", strMail);
                // The HTML body and the attachment are base64 parts and are decoded before
                // comparison. The placeholder workbook's text must come through unchanged.
                Assert.Contains("<td>Call drops</td><td>2</td>", MailTests.DecodeBase64Part(strMail, "content-type: text/html"));
                Assert.Equal("survey report", MailTests.DecodeBase64Part(strMail, "name=" + strName + "_MultiReport.xls"));
            }
            finally
            {
                RemoveUser("surveyor");
                RemoveUser("planner");
                // Both tables are keyed by the same ID, so one parameter clears both rows.
                Execute("DELETE FROM T_DriveTest_FileInfo WHERE FileID = @ID; DELETE FROM T_DriveTest_DeviceInfo WHERE DeviceID = @ID", udtID);
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void UploadMailReachesSubscribersWithRightAndTheUploader()
        {
            string strTag = Guid.NewGuid().ToString("N");
            string strFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "r13-" + strTag)).FullName;
            string strUploader = "up" + strTag.Substring(0, 10);
            // The assigned name carries the tag, so the T_File_Information row inserted below
            // belongs to this run and gives the file region intID.
            string strAssignedName = "Route-" + strTag + ".csv";
            int intID = new Random().Next(100000, 900000) * 10;
            try
            {
                // surveyor works in the file's region, planner in none; the uploader always gets the mail.
                AddUser(intID + 1, "surveyor", strTag, intID);
                // planner and the uploader get no region, so only the uploader rule can add the
                // uploader and nothing can add planner.
                AddUser(intID + 2, "planner", strTag, -1);
                AddUser(intID + 3, strUploader, strTag, -1);
                Execute("INSERT INTO T_File_Information(FileName, RegionID) VALUES (@FileName, @RegionID)",
                    new DbParam("@FileName", DbType.String, strAssignedName), new DbParam("@RegionID", DbType.Int32, intID));

                MailInfo udtMailInfo = new MailInfo();
                udtMailInfo.m_strMailSubject = "Upload " + strTag;
                udtMailInfo.m_strBodyFileName = Path.Combine(strFolder, "Body.html");
                udtMailInfo.m_strAttatchment = Path.Combine(strFolder, "upload-" + strTag + ".txt");
                // The mail carries a single met condition, DRIVE_TEST_UPDATE with value 1.
                udtMailInfo.m_lstConditionStruct.Add(new ConditionStruct(ConditionConst.DRIVE_TEST_UPDATE, 1));
                File.WriteAllText(udtMailInfo.m_strBodyFileName, "<p>Uploaded " + strTag + "</p>");
                File.WriteAllText(udtMailInfo.m_strAttatchment, "route data");
                // The mail info is written to XML, and LoadEmailMessage reads it back from that
                // file.
                udtMailInfo.WriteXml(Path.Combine(strFolder, "MailInfo.xml"));

                DriveTestSmtpEmailAssembly udtEmailAssembly = new DriveTestSmtpEmailAssembly();
                // The assigned name leads to the file's region, so surveyor is reached. The
                // uploader name adds that user's address although they have no region.
                udtEmailAssembly.SetDriveTestFileAssignedName(strAssignedName);
                udtEmailAssembly.SetUploaderUserName(strUploader);
                udtEmailAssembly.LoadEmailMessage(Path.Combine(strFolder, "MailInfo.xml"));
                Assert.True(udtEmailAssembly.Send());

                // The subject is framed by line feeds, which FindMail's normalization allows, so a
                // message with a longer subject starting the same way does not match.
                string strMail = FindMail("\nSubject: Upload " + strTag + "\n");
                Assert.NotNull(strMail);
                Assert.Contains("X-MailFrom: report.sender@torterio.test", strMail);
                Assert.Contains("surveyor." + strTag + "@torterio.test", strMail);
                Assert.Contains(strUploader + "." + strTag + "@torterio.test", strMail);
                Assert.DoesNotContain("planner." + strTag, strMail);
                Assert.Contains("<p>Uploaded " + strTag + "</p>", MailTests.DecodeBase64Part(strMail, "content-type: text/html"));
                Assert.Equal("route data", MailTests.DecodeBase64Part(strMail, "name=upload-" + strTag + ".txt"));
            }
            finally
            {
                RemoveUser("surveyor");
                RemoveUser("planner");
                RemoveUser(strUploader);
                // T_File_Information has no ID key here, so its row is removed by the tagged file
                // name.
                Execute("DELETE FROM T_File_Information WHERE FileName = @FileName", new DbParam("@FileName", DbType.String, strAssignedName));
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void SubscriptionsAndConditionsAreWrittenReadBackAndChecked()
        {
            string strTag = Guid.NewGuid().ToString("N");
            // The copy keeps the shipped subscription file unchanged while items are added and
            // saved.
            string strSubscribeFile = Path.Combine(Path.GetTempPath(), "subscribe-" + strTag + ".xml");
            File.Copy(PathReadonly.m_strEMailSubscribeInfo, strSubscribeFile);

            SubscribeInfoManager udtWriter = new SubscribeInfoManager();
            udtWriter.Load(strSubscribeFile);
            SubscribeItem udtItem = new SubscribeItem();
            udtItem.m_strName = "Drops " + strTag;
            udtItem.m_strISSubscribe = "1";
            udtItem.m_lstSubscribeCondition.AddRange(new[] { ConditionConst.ACCESS_SUCCESS_RATE, ConditionConst.CALL_DROP });
            udtItem.m_lstMembers.AddRange(new[] { "surveyor", "planner" });
            udtWriter.m_lstSubscribeItem.Add(udtItem);
            // Thresholds are stored by condition name as text in the same file.
            udtWriter.SetConditionValueByConditionName(ConditionConst.CALL_DROP, "3");
            // Save writes back to the file Load read, so a second manager loading the copy sees
            // the new item and the threshold of 3.
            udtWriter.Save();

            SubscribeInfoManager udtReader = new SubscribeInfoManager();
            udtReader.Load(strSubscribeFile);
            Assert.Equal(new List<string> { "surveyor", "planner" }, udtReader.GetReceiversBySubscribeName(udtItem.m_strName));
            Assert.Equal(udtItem.m_lstSubscribeCondition, udtReader.GetConditionsBySubscribeName(udtItem.m_strName));
            Assert.Equal("3", udtReader.GetConditionValueByConditionName(ConditionConst.CALL_DROP));

            // The condition thresholds of the shipped subscription file.
            List<EmailCondition> lstEmailCondition = new EmailConditionManager().GetEmailContitionList();
            // EmailConditionManager reads the shipped file, not the copy, so CALL_DROP is still 1
            // here and the 3 saved above does not appear.
            Assert.Equal(2, lstEmailCondition.Count);
            Assert.Equal(1, lstEmailCondition.Find(c => c.m_strName == ConditionConst.CALL_DROP).m_dblValue);
            Assert.Equal(90, lstEmailCondition.Find(c => c.m_strName == ConditionConst.ACCESS_SUCCESS_RATE).m_dblValue);

            // The conditions a mail met, written and read back, decide which subscriptions it reaches.
            MailInfo udtMailInfo = new MailInfo();
            udtMailInfo.m_intRegionID = 7;
            udtMailInfo.m_lstConditionStruct.Add(new ConditionStruct(ConditionConst.ACCESS_SUCCESS_RATE, 0));
            udtMailInfo.m_lstConditionStruct.Add(new ConditionStruct(ConditionConst.CALL_DROP, 1));
            // The mail info goes beside the copy in the temp folder and is deleted with it at the
            // end.
            udtMailInfo.WriteXml(strSubscribeFile + ".mail");
            MailInfo udtMailRead = new MailInfo();
            udtMailRead.LoadXml(strSubscribeFile + ".mail");
            Assert.Equal(7, udtMailRead.m_intRegionID);
            // A mail info that cannot be written is not taken as saved.
            Assert.ThrowsAny<Exception>(() => udtMailInfo.WriteXml(Path.Combine(strSubscribeFile + ".missing", "mail.xml")));

            // The checker gets the conditions as read back from XML: ACCESS_SUCCESS_RATE with 0
            // and CALL_DROP with 1.
            UserSubscriptionChecker udtChecker = new UserSubscriptionChecker(udtMailRead.m_lstConditionStruct);
            Assert.True(udtChecker.Check(udtReader.m_lstSubscribeItem.Find(i => i.m_strName == udtItem.m_strName)));
            // SurveyReport is an item of the shipped file and is carried over into the copy.
            Assert.True(udtChecker.Check(udtReader.m_lstSubscribeItem.Find(i => i.m_strName == "SurveyReport")));
            // With only ACCESS_SUCCESS_RATE left, and its entry carrying 0, the item stops
            // matching. A condition with value 0 therefore does not count as met.
            udtItem.m_lstSubscribeCondition.Remove(ConditionConst.CALL_DROP);
            Assert.False(udtChecker.Check(udtItem));
            // Unsubscribed and holding NONE, the item still must not match.
            udtItem.m_strISSubscribe = "0";
            udtItem.m_lstSubscribeCondition.Add(ConditionConst.NONE);
            Assert.False(udtChecker.Check(udtItem));
            File.Delete(strSubscribeFile);
            File.Delete(strSubscribeFile + ".mail");
        }
    }
}
