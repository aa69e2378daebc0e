/*
 * Marks a file action as download (0), upload (1) or none (2).
 */
namespace Dalmelor.Torterio.Framework.Net
{
    public enum FileBehavior
    {
        DOWNLOAD = 0,
        UPLOAD = 1,
        NONE = 2
    }
}
