/*
 * Sends one message to a list of recipients and reports success as a bool.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Email
{
    public interface IEmailSender
    {
        bool Send(
            IEmailInfo udtEmailInfo,
            IList<EmailUserInfo> lstEmailReceiverInfo);
    }
}
