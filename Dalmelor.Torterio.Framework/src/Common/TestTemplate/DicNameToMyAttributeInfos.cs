/*
 * Gives a string-keyed dictionary of MyAttributeInfo values its own type name.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Common.TestTemplate
{
    public class DicNameToMyAttributeInfos : Dictionary<string, MyAttributeInfo>
    {
    }
}
