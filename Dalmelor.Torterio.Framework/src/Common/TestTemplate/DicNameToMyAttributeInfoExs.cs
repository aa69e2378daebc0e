/*
 * Names a dictionary type mapping string keys to MyAttributeInfoEx values, adding no behaviour.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Common.TestTemplate
{
    public class DicNameToMyAttributeInfoExs : Dictionary<string, MyAttributeInfoEx>
    {
        public DicNameToMyAttributeInfoExs()
        { 
        }
    }
}
