namespace Dalmelor.Torterio.Utility
{
    /// <summary>
    /// Constants shared by the utility classes.
    /// </summary>
    public static class UtilityReadOnly
    {
        #region Buffers
        /// <summary>
        /// Size of the buffer used when a stream is copied block by block.
        /// </summary>
        public static readonly int Data_Buffer_Length = 65536;
        #endregion
    }
}
