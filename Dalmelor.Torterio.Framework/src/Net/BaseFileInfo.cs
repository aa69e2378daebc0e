/*
 * Concrete form of AbstractFileInfo with no members of its own; the parameterless constructor
 * starts with FileType.None.
 */
using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Framework.Net
{
    /// <summary>
    /// 基本文件信息
    /// 
    /// v1.0.0.0
    /// </summary>
    public class BaseFileInfo : AbstractFileInfo
    {
		public BaseFileInfo()
			: base(FileType.None)
		{}

		public BaseFileInfo(FileType udtFileType)
			: base(udtFileType)
		{}
    }
}
