// Stand-in for the Windows file explorer (not the vendor's program): started as "explorer.exe /select,"file"" to show a file to the user.
namespace Explorer
{
    /// <summary>
    /// The file explorer: there is no desktop to show the file on, so it accepts the call and exits.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Accepts the arguments and returns at once.
        /// </summary>
        public static int Main(string[] aryArgs)
        {
            return 0;
        }
    }
}
