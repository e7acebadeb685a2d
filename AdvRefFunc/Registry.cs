/*
 * Static helpers over the CoreDll registry calls read and write string and integer values, list
 * subkeys and delete keys or values. Reads go through GetValue, whose raw bytes GetString decodes
 * as UTF-16 and GetInt as a 32-bit int, while writes encode the same way and go through SetValue
 * as REG_SZ or REG_DWORD. Readers swallow failures and return null or 0; writers and deleters
 * return the native result code, 0 meaning success. Each method that obtains a handle closes it in
 * a finally block.
 */
namespace AdvRefFunc
{
    using System;
    using System.Runtime.InteropServices;

    
    public class Registry
    {
        /// <summary>
        /// Private, so the class is never instantiated and is used only through its static members.
        /// </summary>
        private Registry()
        {
        }

        /// <summary>
        ///   GetString - 获得指定项名的值，返回字符串
        ///   rootKey - 注册表根键名
        ///   keyName - 待访问的子键名(完整的路径)
        ///   valueName - 值名
        /// </summary>
        public static string GetString(uint rootKey, string keyName, string valueName)
        {
            // Stays null when the key or value is missing or reading fails, which is how callers
            // tell "no value" apart.
            string valueData = null;
        
            try
            {
                // A null buffer means the key could not be opened or the value has zero length.
                byte[]  buf = GetValue(rootKey, keyName, valueName);
                if (buf != null)
                    valueData = System.Text.Encoding.Unicode.GetString(buf, 0, buf.Length);
            }
            catch
            {}
            return valueData;
        }

        /// <summary>
        ///   SetString - 设置指定项名的值，参数都是字符串
        ///   rootKey - 注册表根键名
        ///   keyName - 待访问的子键名(完整的路径)
        ///   valueName - 值名
        ///   valueData - 值数据
        /// </summary>
        public static int SetString(uint rootKey, string keyName, string valueName, string valueData)
        {
            // REG_SZ data ends in its NUL, where the readers cut the string.
            byte[] buf = System.Text.Encoding.Unicode.GetBytes(valueData + "\0");
            return SetValue(rootKey, keyName, valueName, CoreDll.REG_SZ, buf);
        }
        
        /// <summary>
        ///   GetInt - 获得指定项名的值，返回int
        ///   rootKey - 注册表根键名
        ///   keyName - 待访问的子键名(完整的路径)
        ///   valueName - 值名
        /// </summary>
        public static int GetInt(uint rootKey, string keyName, string valueName)
        {
            // Zero comes back both for a stored 0 and for a missing, unreadable or
            // shorter-than-four-byte value, since ToInt32 throws on such a buffer and the catch
            // swallows it.
            int valueData = 0;
            try
            {
                byte[] buf = GetValue(rootKey, keyName, valueName);
                if (buf != null)
                    valueData = BitConverter.ToInt32(buf, 0);
            }
            catch
            { }
            return valueData;
        }
        
        /// <summary>
        ///    SetInt - 设置指定项名的值，其中待设置数据为整数
        ///    rootKey - 注册表根键名
        ///    keyName - 待访问的子键名(完整的路径)
        ///    valueName - 值名
        ///    valueData - 值数据
        /// </summary>
        public static int SetInt(uint rootKey, string keyName, string valueName, int valueData)
        {
            // Four bytes in machine byte order, as GetInt decodes them; on a little-endian machine
            // 258 becomes 02 01 00 00.
            byte[] buf = BitConverter.GetBytes(valueData);
            return SetValue(rootKey, keyName, valueName, CoreDll.REG_DWORD, buf);
        }
        /// <summary>
        //   GetValue - 获得指定项和名的值，以二进制数组形式返回
        //   rootKey - 注册表根键名
        //   keyName - 待访问的子键名(完整的路径)
        //   valueName - 值名
        /// </summary>
        private static byte[] GetValue(uint rootKey, string keyName, string valueName)
        {
            byte[] buf = null;
            uint hKey = 0;
            try
            {
                // Only a zero return counts as opened; otherwise buf stays null.
                if (CoreDll.RegOpenKeyEx(rootKey, keyName, 0, 0, ref hKey) == 0)
                {
                    int lpType;
                    int lpcbData = 0;
                    // This first call passes no buffer only to learn the value's size in bytes;
                    // the second fills a buffer of exactly that size. The type in lpType is not
                    // checked.
                    CoreDll.RegQueryValueEx(hKey, valueName, 0, out lpType, null, ref lpcbData);

                    if (lpcbData != 0)
                    {
                        buf = new byte[ lpcbData];
                        CoreDll.RegQueryValueEx(hKey, valueName, 0, out lpType, buf, ref lpcbData);
                    }
                }
            }
            finally
            {
                // Closes only a handle that was obtained, even when a query throws.
                if (hKey != 0)
                {
                    CoreDll.RegCloseKey(hKey);
                }
            }

            return buf;
        }

        /// <summary>
        /// SetValue - 设置指定项和名的值
        /// rootKey - 注册表根键名
        /// keyName - 待访问的子键名(完整的路径)
        /// valueName - 值名
        /// dataType - 值数据类型
        /// dataValue - 值数据
        /// </summary>
        private static int SetValue(uint rootKey, string keyName, string valueName, int dataType, byte[] dataValue)
        {
            int result = 0;
            uint hKey = 0;
            uint lpdw = 0;
            try
            {
                // RegCreateKeyEx creates the key path when it is missing instead of failing, and
                // its code is kept so a create failure is returned as is.
                if ((result = CoreDll.RegCreateKeyEx(rootKey, keyName, 0, null, 0, 0, IntPtr.Zero, ref hKey, ref lpdw)) == 0)
                {
                    // The write's own code replaces the create's 0, so the caller sees the step
                    // that failed.
                    result = CoreDll.RegSetValueEx(hKey, valueName, 0, dataType, dataValue, dataValue.Length);
                }
            }
            finally
            {
                if (hKey != 0)
                {
                    CoreDll.RegCloseKey(hKey);
                }
            }
            return result;
        }

        /// <summary>
        ///    GetSubKeyList - get items list from registry
        ///    rootKey - registry root key
        ///    keyName - subkey name
        /// </summary>
        public static string[] GetSubKeyList( uint rootKey, string keyName)
        {
            int i;
            uint hKey = 0;
            int index = 0;
            int iNameSize = 100;
            System.Text.StringBuilder szName = new System.Text.StringBuilder(iNameSize);
            int iClassNameSize = 100;
            string szClassName = "";
            szClassName = szClassName.PadLeft(iClassNameSize);
            FILETIME time;
            time.intHigh = 0;
            time.intLow = 0;
            // Always 255 slots: a key with 3 subkeys fills vals[0..2] and leaves the rest null,
            // and a key that cannot be opened yields all nulls.
            string[] vals = new String[255];

            try
            {
                if (CoreDll.RegOpenKeyEx(rootKey, keyName, 0, 0, ref hKey) == 0)
                {
                    index = 0;
                    for (i = 0; i < 255; i++)
                    {
                        // RegEnumKeyEx overwrites iNameSize with the returned name's length, so it
                        // is reset to the buffer capacity before each call.
                        iNameSize = 100;
                        int retValue = CoreDll.RegEnumKeyEx(hKey, index, szName, ref iNameSize, 0, szClassName, ref iClassNameSize, ref time);
                        // Any other code, such as the one for no more items, ends the list.
                        if( (retValue == CoreDll.ERROR_SUCCESS || retValue == CoreDll.ERROR_MORE_DATA) == false)
                            break;
                        // read in next name
                        vals[i] = szName.ToString(0, iNameSize);
                        // index and i advance together, so index names the next subkey position.
                        index = index + 1;
                    }
                }

            }
            finally
            {
                if (hKey != 0)
                {
                    CoreDll.RegCloseKey(hKey);
                }
            }

            return vals;
        }

        /// <summary>
        //   DeleteKey - 删除注册表中指定的子键
        /// </summary>
        public static int DeleteKey(uint rootKey, string lpSubKey)
        {

            // The native code is returned directly; no handle is opened here.
            return CoreDll.RegDeleteKey(rootKey, lpSubKey);
        }

        /// <summary>
        /// 删除注册表中指定的名字(Name)
        /// rootKey - 注册表根键名
        /// keyName - 待访问的子键名(完整的路径)
        /// valueName - 值名
        /// </summary>
        public static int DeleteValue(uint rootKey, string keyName, string valueName)
        {
            int result = 0;
            uint hKey = 0;
            uint lpdw = 0;
            try
            {
                // As in SetValue, a missing key is created before the delete is tried, and result
                // holds the first nonzero code.
                if ((result = CoreDll.RegCreateKeyEx(rootKey, keyName, 0, null, 0, 0, IntPtr.Zero, ref hKey, ref lpdw)) == 0)
                {
                    result = CoreDll.RegDeleteValue(hKey, valueName);
                }
            }
            finally
            {
                if (hKey != 0)
                {
                    CoreDll.RegCloseKey(hKey);
                }
            }
            return result;
        }
    }
}
