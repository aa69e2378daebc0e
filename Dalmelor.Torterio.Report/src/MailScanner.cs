/*
 * Builds a recipient list from subscription settings and a mail description file, then sends one
 * HTML mail with one attachment over SMTP. Process loads the subscriptions and the mail info into
 * fields that every later step reads, so both loads must finish before sending. A subscriber item
 * counts when its subscribe flag is "1" and one of its conditions is NONE or is set in the mail
 * info. Its members are then kept only if their user regions include the mail's region and their
 * Email attribute holds an @ after the first character. Caller-supplied receivers are merged in
 * before the message is built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.IO;
using System.Collections.Specialized;
using System.Xml;
using Dalmelor.Torterio.Upm.PermissionManagerUtility;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Framework;

namespace Dalmelor.Torterio.Report
{
    public class MailScanner
    {
        private SubscribeInfoManager m_udtSubscribeInfoManager = null;
        private MailInfo m_udtMailInfo = null;
        private StringCollection m_lstReceivers = new StringCollection();


        public MailScanner()
        {
            m_udtSubscribeInfoManager = new SubscribeInfoManager();
            m_udtMailInfo = new MailInfo();
        }

        /// <summary>
        /// 处理邮件
        /// 1、根据订阅信息以及邮件内容生成邮件接收列表
        /// 2、发送邮件
        /// </summary>
        /// <param name="strEmailInfoFileName"></param>
        public void Process(string strEmailInfoFileName, IList<string> lstReceiver)
        {
            // A missing file is only logged here; loading it then throws to the caller.
            if (!File.Exists(strEmailInfoFileName))
            {
                LogConsole.WriteError("文件" + strEmailInfoFileName + "不存在");
            }

            LogConsole.WriteInfo("开始扫描邮件订阅信息...");
            m_udtSubscribeInfoManager.Load();
            m_udtMailInfo.LoadXml(strEmailInfoFileName);

            LogConsole.WriteInfo("准备发送邮件");
            SendMailBySmtpMail(lstReceiver);
        }

        private void SendMailBySmtpMail(IList<string> lstReceiver)
        {
            // Addresses from subscriptions come first. Caller receivers are appended only when not
            // already present, while repeats within the subscription addresses stay. With no
            // address at all, no server settings are loaded and nothing is sent.
            StringCollection lstMailReceivers = GetReceivers();
            foreach (string strReceiver in lstReceiver)
            {
                if (lstMailReceivers.Contains(strReceiver) == false)
                    lstMailReceivers.Add(strReceiver);
            }
            if (lstMailReceivers.Count > 0)
            {
                EMailSMTPServerConfiguer udtEMailServer = new EMailSMTPServerConfiguer();

                udtEMailServer.Load();
                MailMessage msg = new MailMessage();

                // The sender address comes from the loaded server settings, with a fixed display
                // name.
                msg.From = new MailAddress(udtEMailServer.m_strSender, "DALMELOR_TORTERIO");
                foreach (string strAddress in lstMailReceivers)
                {
                    msg.To.Add(new MailAddress(strAddress));
                }

                // There is exactly one attachment, and its path comes from the mail info file.
                Attachment udtMailAttachment = new Attachment(m_udtMailInfo.m_strAttatchment);
                msg.Attachments.Add(udtMailAttachment);

                msg.Subject = m_udtMailInfo.m_strMailSubject;
                msg.SubjectEncoding = System.Text.Encoding.UTF8;
                // The body is the named file's text, read as UTF-8 and sent as HTML. If reading
                // fails, GetFileString returns null.
                msg.Body = GetFileString(m_udtMailInfo.m_strBodyFileName);
                msg.BodyEncoding = System.Text.Encoding.UTF8;
                msg.IsBodyHtml = true;
                msg.Priority = MailPriority.High;

                SmtpClient client = new SmtpClient();
                client.Host = udtEMailServer.m_strIPAddress;
                client.Port = udtEMailServer.m_intPort;
                // Host, port and credentials all come from the loaded server configuration.
                client.Credentials = new System.Net.NetworkCredential(udtEMailServer.m_strUserName, udtEMailServer.m_strPassword); 
                client.DeliveryMethod = SmtpDeliveryMethod.Network;

                // Send failures are written to the console and passed on to the caller.
                try
                {
                    client.Send(msg);
                    Console.WriteLine("Success");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Failed.Exception:{0}", ex.Message);
                    throw;
                }
                finally
                {
                    // Releases the attachment file and the SMTP connection.
                    msg.Dispose();
                    client.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the file line by line as UTF-8 and joins the lines without separators, so line
        /// breaks are dropped. Any exception gives null instead of text.
        /// </summary>
        private string GetFileString(string strFileName)
        {
            StreamReader rdrFile = null;
            try
            {
                rdrFile = new StreamReader(strFileName, Encoding.UTF8);
                string strText = "";
                while (rdrFile.Peek() >= 0)
                {
                    strText += rdrFile.ReadLine();
                }
                rdrFile.Close();
                return strText;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取接受人员地址列表
        /// </summary>
        /// <returns></returns>
        private StringCollection GetReceivers()
        {
            StringCollection tempList = new StringCollection();
            // Each subscribe item is checked on its own, so a member of several matching items is
            // added once per item.
            for (int i = 0; i < m_udtSubscribeInfoManager.m_lstSubscribeItem.Count; i++)
            {
                if (CheckSubscriberItem(m_udtSubscribeInfoManager.m_lstSubscribeItem[i]))
                {
                    List<string> lstAddress = ProcessReceivers(m_udtSubscribeInfoManager.m_lstSubscribeItem[i].m_lstMembers);

                        foreach (string strAddress in lstAddress)
                        {
                            tempList.Add(strAddress);
                        }
                }
            }

            return tempList;
        }

        private StringCollection GetAddressList(List<string> lstSubscribeName)
        {
            return new StringCollection();

        }

        private List<string> ProcessReceivers(List<string> lstTempMembers)
        {
            List<string> lstAddress = new List<string>();
            UserManagement udtUserManagement = new UserManagement();
            object objEmailAddress;
            foreach (string strMemberName in lstTempMembers)
            {
                objEmailAddress = "";
                if (CheckMember(strMemberName, udtUserManagement, out objEmailAddress))
                {
                    // LastIndexOf('@') > 0 requires an @ after the first character. "a@b" gives 1
                    // and passes, while "@b" gives 0 and a missing @ gives -1, and both are
                    // rejected. The check runs before trimming, and the trimmed value is what gets
                    // stored.
                    if (Convert.ToString(objEmailAddress).LastIndexOf('@') > 0)
                    {
                        lstAddress.Add(Convert.ToString(objEmailAddress).Trim());
                    }
                }
            }
            return lstAddress;
        }

        /// <summary>
        /// 检查成员是否需要添加到订阅列表中
        /// </summary>
        /// <param name="strMemberName">成员名称</param>
        /// <returns></returns>
        private bool CheckMember(string strMemberName, UserManagement udtUserManagement, out object objEmailAddress)
        {
            // Looks up the user's ID, regions and Email attribute by member name. The email is
            // fetched whatever the region result, but the caller uses it only when this returns
            // true, which requires the user's regions to include the mail's region ID.
            List<int> lstUserRegionInfo = new List<int>();
            int intUserID = udtUserManagement.GetUserID(strMemberName);
            udtUserManagement.GetUserRegion(intUserID, ref lstUserRegionInfo);
            udtUserManagement.GetUserAttributeValue(intUserID, "Email", out objEmailAddress);

            if (lstUserRegionInfo.Contains(m_udtMailInfo.m_intRegionID) == true)
            {
                return true;
            }

            return false;
        }

        private bool CheckSubscriberItem(SubscribeItem udtSubscribeItem)
        {
            bool isSubscribeItem = false;
            // Only the exact string "1" enables an item; any other value skips the condition
            // check.
            if (udtSubscribeItem.m_strISSubscribe == "1")
            {
                isSubscribeItem = true;
            }

            if (isSubscribeItem && CheckCondition(udtSubscribeItem.m_lstSubscribeCondition))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// 检查条件是否符合发送条件
        /// </summary>
        /// <param name="lstSubscribeCondition">订阅条件</param>
        /// <returns></returns>
        private bool CheckCondition(List<string> lstSubscribeCondition)
        {
            bool isSendMail = false;
            // Returns true as soon as any subscription condition is NONE, or names a mail-info
            // condition whose m_ISTrue equals 1; an empty condition list gives false. The NONE
            // test sits inside the loop over mail-info conditions, so it only takes effect when
            // the mail info holds at least one condition. Break leaves only the inner loop, but
            // the flag never returns to false.
            for (int i = 0; i < lstSubscribeCondition.Count; i++)
            {
                for (int j = 0; j < m_udtMailInfo.m_lstConditionStruct.Count; j++)
                {
                    if (lstSubscribeCondition[i] == ConditionConst.NONE)
                    {
                        isSendMail = true;
                        break;
                    }
                    if (m_udtMailInfo.m_lstConditionStruct[j].m_strConditionName == lstSubscribeCondition[i] &&
                        m_udtMailInfo.m_lstConditionStruct[j].m_ISTrue == 1)
                    {
                        isSendMail = true;
                        break;
                    }
                }
            }
            return isSendMail;
        }

        /// <summary>
        /// 读文件转换成数据流
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <returns></returns>
        private byte[] ReadFile(string strFileName)
        {
            StreamReader rdrFile = null;
            try
            {
                rdrFile = new StreamReader(strFileName, Encoding.UTF8);
                string strText = "";
                while (rdrFile.Peek() >= 0)
                {
                    strText += rdrFile.ReadLine();
                }
                rdrFile.Close();
                // Lines are joined without separators and encoded as GB2312. On any error, the
                // error is logged and a single zero byte is returned.
                return Encoding.GetEncoding("gb2312").GetBytes(strText.ToCharArray());
            }
            catch (Exception e)
            {
                LogConsole.WriteError("读取文件" + strFileName + "出错:" + e);
                return (new byte[1]);
            }
        }

        /// <summary>
        /// 获取地址列表
        /// </summary>
        /// <param name="arrSubscriberGroupIDs">订阅组ID列表</param>
        /// <param name="xdtXMLReader">订阅文件</param>
        /// <returns></returns>
        private string[] GetMailAddressList(string[] arrSubscriberGroupIDs, XmlDocument xdtXMLReader)
        {
            // Reads the SubscriberGroups node of the subscription XML; each child must carry ID
            // and Suberscriber attributes.
            XmlNode xndSubscriberNode = xdtXMLReader.SelectSingleNode("/SubscribeInfo/SubscriberGroups");
            string strAddress = "";
            foreach (XmlNode xndChild in xndSubscriberNode.ChildNodes)
            {
                for (int i = 0; i < arrSubscriberGroupIDs.Length; i++)
                {
                    if (xndChild.Attributes["ID"].Value == arrSubscriberGroupIDs[i])
                    {
                        // Each matching group's Suberscriber value is appended with a trailing
                        // comma, and the last comma is cut below. Example: IDs 1 and 3 matching
                        // "a@x" and "b@y" build "a@x,b@y,", which is trimmed to "a@x,b@y" and
                        // split into two entries.
                        strAddress += xndChild.Attributes["Suberscriber"].Value + ",";
                    }
                }
            }

            if (strAddress.Length > 0)
            {
                strAddress = strAddress.Substring(0, strAddress.LastIndexOf(','));
            }

            // With no match, the empty string splits into one empty entry rather than an empty
            // array.
            return strAddress.Split(',');
        }
    }
}
