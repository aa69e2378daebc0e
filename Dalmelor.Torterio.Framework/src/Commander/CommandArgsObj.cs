/*
 * Represents one command sent between processes as a command type plus an ordered list of string
 * arguments, and converts it to and from a single text message. ToRawCommandMessage writes the
 * type name, the type separator, then the arguments joined by the argument separator.
 * ParseRawCommandMessage reverses this, resetting the object before it reads. The implicit
 * conversions and ToString all go through these two methods, so a message round-trips as long as
 * no argument contains the argument separator.
 */
using System;
using System.Text;

namespace Dalmelor.Torterio.Framework.Commander
{
    /// <summary>
    /// 指令格式类
    /// 指令类，用于承载和限定当前进程给其它进程发送的命令。
    /// </summary>
    [Serializable]
    public class CommandArgsObj
    {
        #region//构造函数

        /// <summary>
        /// 将指令对象转换为字符串。
        /// </summary>
        /// <param name="udtCommandArgsObj"></param>
        /// <returns></returns>
        public static implicit operator string( CommandArgsObj udtCommandArgsObj )
        {
            //强制类型转换
            if( udtCommandArgsObj == null )
                return null;
            else
                return udtCommandArgsObj. ToRawCommandMessage();
        }

        /// <summary>
        /// 从字符串中解析出指令对象。
        /// </summary>
        /// <param name="strRawCommandMessage"></param>
        /// <returns></returns>
        public static implicit operator CommandArgsObj( string strRawCommandMessage )
        {
            // A fresh object is parsed so a failed conversion never hands back partly filled
            // state; any unparsable string, including null or empty, yields null rather than an
            // exception.
            CommandArgsObj udtCommand    = new CommandArgsObj( );

            if( udtCommand. ParseRawCommandMessage( strRawCommandMessage ) == true )
                return udtCommand;
            else
                return null;
        }

        /// <summary>
        /// 缺省的构造函数。
        /// </summary>
        public CommandArgsObj( )
        {
            // 所有的变量初始化，现为缺省值。
        }

        /// <summary>
        /// 构造函数，包括命令类型。
        /// </summary>
        /// <param name="udtCommandType"></param>
        public CommandArgsObj( CommandType udtCommandType )
        {
            m_udtCommandType = udtCommandType;
        }
    
        /// <summary>
        /// 构造函数，包括命令类型和指令本身。
        /// </summary>
        /// <param name="udtCommandType"></param>
        /// <param name="objCommandArg1"></param>
        public CommandArgsObj( CommandType udtCommandType, object objCommandArg1 )
        {
            m_udtCommandType    = udtCommandType;

            // Each argument is stored through its ToString, so a null argument throws
            // NullReferenceException in the fixed-count constructors; only the array constructor
            // maps null to an empty string.
            m_strCommandArgs    = new string[ 1 ] { objCommandArg1. ToString( ) };
        }

        /// <summary>
        /// 构造函数，包括命令类型和指令本身。
        /// </summary>
        /// <param name="udtCommandType"></param>
        /// <param name="objCommandArg1"></param>
        /// <param name="objCommandArg2"></param>
        public CommandArgsObj( CommandType udtCommandType, object objCommandArg1, object objCommandArg2 )
        {
            m_udtCommandType    = udtCommandType;

            m_strCommandArgs    = new string[ 2 ] { objCommandArg1. ToString( ), objCommandArg2. ToString( ) };
        }

        /// <summary>
        /// 构造函数，包括命令类型和指令本身。
        /// </summary>
        /// <param name="udtCommandType"></param>
        /// <param name="objCommandArg1"></param>
        /// <param name="objCommandArg2"></param>
        /// <param name="objCommandArg3"></param>
        public CommandArgsObj( CommandType udtCommandType, object objCommandArg1, object objCommandArg2, object objCommandArg3 )
        {
            m_udtCommandType    = udtCommandType;

            m_strCommandArgs    = new string[ 3 ] { objCommandArg1. ToString( ),
                                                    objCommandArg2. ToString( ),
                                                    objCommandArg3. ToString( ) };
        }

        /// <summary>
        /// 构造函数，包括命令类型和指令本身。
        /// </summary>
        /// <param name="udtCommandType"></param>
        /// <param name="objCommandArgs"></param>
        public CommandArgsObj( CommandType udtCommandType, object[ ] objCommandArgs )
        {
            m_udtCommandType = udtCommandType;

            // A null array keeps the default empty array, giving the same message as an empty
            // array: the bare type name.
            if( objCommandArgs != null )
            {
                m_strCommandArgs    = new string[ objCommandArgs. Length ];

                for( int i  = 0; i < objCommandArgs. Length; i ++ )
                {
                    // Null entries become empty strings so later arguments keep their positions;
                    // for example { 5, null, "x" } becomes { "5", "", "x" }.
                    if( null == objCommandArgs[ i ] )
                        m_strCommandArgs[ i ]   = string. Empty;
                    else
                        m_strCommandArgs[ i ]   = objCommandArgs[ i ]. ToString( );
                }
            }
        }

        #endregion

        /// <summary>
        /// 命令类型。
        /// </summary>
        public CommandType CommandType
        {
            get
            {
                return m_udtCommandType;
            }
            set
            {
                m_udtCommandType    = value;
            }
        }

        /// <summary>
        /// 命令参数。
        /// 当进行属性赋值时，只能对字符串数组进行赋值。
        /// </summary>
        public string[ ] CommandArgs
        {
            get
            {
                // Returns the stored array itself, so changing its elements changes this command.
                return m_strCommandArgs;
            }

            set
            {
                // Null is turned into an empty array so the arguments can always be enumerated;
                // any other array is kept by reference, not copied.
                m_strCommandArgs    = new string[ 0 ];

                if( null != value )
                    m_strCommandArgs= value;
            }
        }

        /// <summary>
        /// 命令类型。
        /// </summary>
        private CommandType m_udtCommandType    = CommandType. NONE;

        /// <summary>
        /// 命令参数。
        /// </summary>
        private string[ ] m_strCommandArgs      = new string[ 0 ];

        #region//应用的强制的格式类型转配

        /// <summary>
        /// 重载字符串输出的方式。(详细说来，和强制字符类型变换格式相同)
        /// </summary>
        /// <returns></returns>
        public override string ToString( )
        {
            // 返回通讯字符串
            return ToRawCommandMessage( );
        }

        /// <summary>
        /// 将指令中的内容负载为字符串。
        /// </summary>
        /// <returns></returns>
        public string ToRawCommandMessage( )
        {
            System.Text.StringBuilder   stbCommandWork  = new System.Text.StringBuilder( );

            // 指定命令类型
            stbCommandWork. Append( m_udtCommandType. ToString( ) ). Append( CommandReadOnly. Command_Type_Separator_Char );

            // 参数是否存在
            if( m_strCommandArgs != null )
            {
                // Each argument adds exactly one trailing separator, and the single character
                // removed after the loop is that last one; for type T with { "a", "b" } the result
                // is T, type separator, a, argument separator, b. With an empty array nothing is
                // appended, so the removal drops the type separator instead and the message is
                // just the type name, which parses back to no arguments.
                foreach( string strArgument in m_strCommandArgs )
                {
                    stbCommandWork. Append( strArgument ). Append( CommandReadOnly. Command_Argument_Separator_Char );
                }

                // 去掉最后一个分隔符
                stbCommandWork. Remove( stbCommandWork. Length - 1, 1 );
            }

            // 返回通讯字符串
            return stbCommandWork. ToString( );
        }

        /// <summary>
        /// 将字符串解析为指令中的内容。
        /// </summary>
        /// <param name="strRawCommandMessage"></param>
        /// <returns></returns>
        public bool ParseRawCommandMessage( string strRawCommandMessage )
        {
            try
            {
                #region//将未初始化的指令格式类设置为缺省值

                // Resetting first means any failure leaves NONE with no arguments, never values
                // from an earlier parse; null or empty input returns false right after this.
                m_udtCommandType= CommandType. NONE;

                m_strCommandArgs    = new string[ 0 ];

                #endregion

                #region//处理原始讯息

                // 分拆字符串
                if( string. IsNullOrEmpty( strRawCommandMessage ) )
                    return false;

                string strRawCommandType    = string. Empty;

                string strRawCommandArgs    = string. Empty;

                // Only the first type separator splits the message, so later occurrences of that
                // character stay inside the argument text.
                int n   = strRawCommandMessage. IndexOf( CommandReadOnly. Command_Type_Separator_Char, 0 );

                if( -1 != n )
                {
                    strRawCommandType   = strRawCommandMessage. Substring( 0, n ). Trim( );

                    // Only the argument text as a whole is trimmed, so spaces before the first
                    // argument and after the last are lost while spaces around inner separators
                    // remain.
                    strRawCommandArgs    = strRawCommandMessage. Substring( n + 1, strRawCommandMessage. Length - n - 1 ). Trim( );
                }
                else
                {
                    // Without a type separator the whole message is taken as the type name and the
                    // arguments stay empty.
                    strRawCommandType   = strRawCommandMessage;
                }

                #endregion

                #region//指令对应的属性值

                // 设置命令
                m_udtCommandType    = ( CommandType )Enum. Parse( typeof( CommandType ), strRawCommandType, true );

                // 设置命令行参数（无参数时保持空数组）
                if( strRawCommandArgs. Length > 0 )
                    m_strCommandArgs    = strRawCommandArgs. Split( CommandReadOnly. Command_Argument_Separator_Char );

                #endregion

                // 成功
                return true;
            }
            catch
            {
                // Reached when Enum.Parse cannot match the type text, compared case-insensitively,
                // to a CommandType name, or on any other exception; the fields keep the reset
                // values.
                return false;
            }
        }

        #endregion
    }
}
