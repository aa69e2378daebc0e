using System;
using System.Text.RegularExpressions;

namespace Dalmelor.Torterio.Utility
{
    /// <summary>
    /// Checks of the values read from configuration: channel type, IP address, port, e-mail address.
    /// </summary>
    public static class MyChecker
    {
        #region Methods
        /// <summary>
        /// A channel type is Tcp or Http (any case).
        /// </summary>
        public static bool CheckChannelType(string strChannelType)
        {
            return 0 == string.Compare(strChannelType, "Tcp", StringComparison.OrdinalIgnoreCase)
                || 0 == string.Compare(strChannelType, "Http", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An IP address is written *.*.*.*, four numbers from 0 to 255.
        /// </summary>
        public static bool CheckIpAddress(string strIpAddress)
        {
            if (string.IsNullOrEmpty(strIpAddress))
            {
                return false;
            }

            string[] arrParts = strIpAddress.Split('.');
            if (4 != arrParts.Length)
            {
                return false;
            }

            foreach (string strPart in arrParts)
            {
                byte bytPart = 0;
                if (!Regex.IsMatch(strPart, @"^\d{1,3}$") || !byte.TryParse(strPart, out bytPart))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A port is a whole number from 1 to 65535.
        /// </summary>
        public static bool CheckPort(string strPort)
        {
            int intPort = 0;
            return int.TryParse(strPort, out intPort) && CheckPort(intPort);
        }

        /// <summary>
        /// A port is a whole number from 1 to 65535.
        /// </summary>
        public static bool CheckPort(int intPort)
        {
            return intPort > 0 && intPort <= 65535;
        }

        /// <summary>
        /// An e-mail address is written *@*: a name and a domain without blanks.
        /// </summary>
        public static bool CheckEmailAddress(string strEmailAddress)
        {
            return !string.IsNullOrEmpty(strEmailAddress) && Regex.IsMatch(strEmailAddress, @"^[^@\s]+@[^@\s]+$");
        }
        #endregion
    }
}
