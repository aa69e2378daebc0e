using System.Windows.Forms;

namespace Dalmelor.Torterio.Utility
{
    /// <summary>
    /// Message dialogs shown to the user.
    /// </summary>
    public static class MyMessageBox
    {
        #region Methods
        /// <summary>
        /// Shows an information message.
        /// </summary>
        public static DialogResult ShowInfo(string strMessage)
        {
            return MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows a warning.
        /// </summary>
        public static DialogResult ShowWarn(string strMessage)
        {
            return MessageBox.Show(strMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        public static DialogResult ShowError(string strMessage)
        {
            return MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Asks a question; returns DialogResult.Yes or DialogResult.No.
        /// </summary>
        public static DialogResult ShowYesNo(string strMessage)
        {
            return MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        #endregion
    }
}
