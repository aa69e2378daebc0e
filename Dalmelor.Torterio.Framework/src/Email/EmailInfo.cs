/*
 * Holds the subject, body and attachment list of an e-mail. The attachment setter copies the given
 * names into the list this object owns, so the getter always returns that same list.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Email
{
    public class EmailInfo : IEmailInfo
    {
        private string m_strSubject = string.Empty;
        private string m_strBodyMessage = string.Empty;                         // 邮件内容
        private List<string> m_lstAttatchment = new List<string>();             // 附件

        #region IEmailInfo members.
        public string Subject
        {
            get { return this.m_strSubject; }
            set { this.m_strSubject = value; }
        }

        public string BodyMessage
        {
            get { return this.m_strBodyMessage; }
            set { this.m_strBodyMessage = value; }
        }

        public List<string> Attatchments
        {
            get { return this.m_lstAttatchment; }
            set
            {
                // 赋回同一个列表时内容不变
                if (value == this.m_lstAttatchment)
                {
                    return;
                }

                // The same-list check above has to come first, because clearing that list here
                // would also empty value before AddRange could copy it.
                if (null != this.m_lstAttatchment)
                {
                    this.m_lstAttatchment.Clear();
                }

                // Setting null leaves the attachment list empty, not null.
                if (null == value)
                {
                    return;
                }
                this.m_lstAttatchment.AddRange(value);
            }
        }
        #endregion
    }
}
