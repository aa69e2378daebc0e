/*
 * Describes one e-mail message: subject, body text and a settable list of attachment strings.
 */
using System;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Email
{
    public interface IEmailInfo
    {
        string BodyMessage
        {
            get;
            set;
        }

        List<String> Attatchments
        {
            get;
            set;
        }

        string Subject
        {
            get;
            set;
        }
    }
}
