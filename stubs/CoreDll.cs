// Stand-in for coredll.dll, the WinCE system library that the code calls through P/Invoke and
// that does not exist here. The registry calls work over a store kept in Registry.saved.reg
// beside this assembly; on first use the store is seeded from Registry.reg, the simulated
// device's registry (see README.md). CreateProcess hands on to System.Diagnostics.Process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace AdvRefFunc
{
    /// <summary>
    /// What CreateProcess fills in about the process it started.
    /// </summary>
    public class ProcessInfo
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public int dwProcessID;
        public int dwThreadID;
    }

    public static class CoreDll
    {
        public const int REG_SZ = 1;
        public const int REG_DWORD = 4;
        public const int ERROR_SUCCESS = 0;
        public const int ERROR_FILE_NOT_FOUND = 2;
        public const int ERROR_INVALID_HANDLE = 6;
        public const int ERROR_MORE_DATA = 234;
        public const int ERROR_NO_MORE_ITEMS = 259;

        private class Key
        {
            public SortedDictionary<string, Key> SubKeys = new SortedDictionary<string, Key>(StringComparer.OrdinalIgnoreCase);
            public Dictionary<string, KeyValuePair<int, byte[]>> Values = new Dictionary<string, KeyValuePair<int, byte[]>>(StringComparer.OrdinalIgnoreCase);
        }

        private static readonly string[] RootNames = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS" };
        private static Dictionary<uint, Key> handles;
        private static uint nextHandle = 1;

        private static string StorePath
        {
            get { return Path.Combine(Stubs.SimHardware.Folder, "Registry.saved.reg"); }
        }

        // The root keys take the handles 0x80000000 to 0x80000003, as on the device.
        private static Key Root(uint hKey)
        {
            if (handles == null)
            {
                handles = new Dictionary<uint, Key>();
                for (uint i = 0; i < RootNames.Length; i++)
                    handles[0x80000000 + i] = new Key();
                string file = File.Exists(StorePath) ? StorePath : Path.Combine(Stubs.SimHardware.Folder, "Registry.reg");
                Load(file);
            }
            Key key;
            return handles.TryGetValue(hKey, out key) ? key : null;
        }

        private static Key Find(Key key, string subKey, bool create)
        {
            if (subKey == null)
                return key;
            foreach (string part in subKey.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Key next;
                if (!key.SubKeys.TryGetValue(part, out next))
                {
                    if (!create)
                        return null;
                    next = key.SubKeys[part] = new Key();
                }
                key = next;
            }
            return key;
        }

        private static uint NewHandle(Key key)
        {
            uint h = nextHandle++;
            handles[h] = key;
            return h;
        }

        public static int RegOpenKeyEx(uint hKey, string lpSubKey, int ulOptions, int samDesired, ref uint phkResult)
        {
            lock (RootNames)
            {
                Key parent = Root(hKey);
                if (parent == null)
                    return ERROR_INVALID_HANDLE;
                Key key = Find(parent, lpSubKey, false);
                if (key == null)
                    return ERROR_FILE_NOT_FOUND;
                phkResult = NewHandle(key);
                return ERROR_SUCCESS;
            }
        }

        public static int RegCreateKeyEx(uint hKey, string lpSubKey, int Reserved, string lpClass, int dwOptions, int samDesired, IntPtr lpSecurityAttributes, ref uint phkResult, ref uint lpdwDisposition)
        {
            lock (RootNames)
            {
                Key parent = Root(hKey);
                if (parent == null)
                    return ERROR_INVALID_HANDLE;
                bool existed = Find(parent, lpSubKey, false) != null;
                phkResult = NewHandle(Find(parent, lpSubKey, true));
                // REG_OPENED_EXISTING_KEY = 2, REG_CREATED_NEW_KEY = 1
                lpdwDisposition = existed ? 2u : 1u;
                if (!existed)
                    Save();
                return ERROR_SUCCESS;
            }
        }

        public static int RegCloseKey(uint hKey)
        {
            lock (RootNames)
            {
                if (Root(hKey) == null)
                    return ERROR_INVALID_HANDLE;
                if (hKey < 0x80000000)
                    handles.Remove(hKey);
                return ERROR_SUCCESS;
            }
        }

        /// <summary>
        /// With lpData null only the size is returned. The data comes back as it was set; the
        /// seed's strings end in a NUL.
        /// </summary>
        public static int RegQueryValueEx(uint hKey, string lpValueName, int lpReserved, out int lpType, byte[] lpData, ref int lpcbData)
        {
            lock (RootNames)
            {
                lpType = 0;
                Key key = Root(hKey);
                if (key == null)
                    return ERROR_INVALID_HANDLE;
                KeyValuePair<int, byte[]> value;
                if (!key.Values.TryGetValue(lpValueName ?? "", out value))
                    return ERROR_FILE_NOT_FOUND;
                lpType = value.Key;
                byte[] bytes = value.Value;
                if (lpData == null)
                {
                    lpcbData = bytes.Length;
                    return ERROR_SUCCESS;
                }
                if (lpcbData < bytes.Length)
                {
                    lpcbData = bytes.Length;
                    return ERROR_MORE_DATA;
                }
                Array.Copy(bytes, lpData, bytes.Length);
                lpcbData = bytes.Length;
                return ERROR_SUCCESS;
            }
        }

        public static int RegSetValueEx(uint hKey, string lpValueName, int Reserved, int dwType, byte[] lpData, int cbData)
        {
            lock (RootNames)
            {
                Key key = Root(hKey);
                if (key == null)
                    return ERROR_INVALID_HANDLE;
                // Kept as given, as the device does: a REG_SZ's NUL is the caller's to include.
                byte[] bytes = new byte[cbData];
                Array.Copy(lpData, bytes, cbData);
                key.Values[lpValueName ?? ""] = new KeyValuePair<int, byte[]>(dwType, bytes);
                Save();
                return ERROR_SUCCESS;
            }
        }

        /// <summary>
        /// Subkeys come in name order; past the last one ERROR_NO_MORE_ITEMS. lpcbName is the
        /// buffer size in characters on the way in and the name's length on the way out.
        /// </summary>
        public static int RegEnumKeyEx<T>(uint hKey, int dwIndex, StringBuilder lpName, ref int lpcbName, int lpReserved, string lpClass, ref int lpcbClass, ref T lpftLastWriteTime)
        {
            lock (RootNames)
            {
                Key key = Root(hKey);
                if (key == null)
                    return ERROR_INVALID_HANDLE;
                if (dwIndex < 0 || dwIndex >= key.SubKeys.Count)
                    return ERROR_NO_MORE_ITEMS;
                string name = new List<string>(key.SubKeys.Keys)[dwIndex];
                if (name.Length >= lpcbName)
                    return ERROR_MORE_DATA;
                lpName.Length = 0;
                lpName.Append(name);
                lpcbName = name.Length;
                return ERROR_SUCCESS;
            }
        }

        /// <summary>
        /// Deletes the key with everything below it.
        /// </summary>
        public static int RegDeleteKey(uint hKey, string lpSubKey)
        {
            lock (RootNames)
            {
                Key parent = Root(hKey);
                if (parent == null)
                    return ERROR_INVALID_HANDLE;
                int cut = lpSubKey.TrimEnd('\\').LastIndexOf('\\');
                Key owner = cut < 0 ? parent : Find(parent, lpSubKey.Substring(0, cut), false);
                if (owner == null || !owner.SubKeys.Remove(lpSubKey.TrimEnd('\\').Substring(cut + 1)))
                    return ERROR_FILE_NOT_FOUND;
                Save();
                return ERROR_SUCCESS;
            }
        }

        public static int RegDeleteValue(uint hKey, string lpValueName)
        {
            lock (RootNames)
            {
                Key key = Root(hKey);
                if (key == null)
                    return ERROR_INVALID_HANDLE;
                if (!key.Values.Remove(lpValueName ?? ""))
                    return ERROR_FILE_NOT_FOUND;
                Save();
                return ERROR_SUCCESS;
            }
        }

        /// <summary>
        /// Starts lpszImageName with lpszCmdLine as its arguments, handed on to
        /// System.Diagnostics.Process: a program that can't be started throws as Process does.
        /// </summary>
        public static int CreateProcess(string lpszImageName, string lpszCmdLine, IntPtr lpsaProcess, IntPtr lpsaThread, int fInheritHandles, int fdwCreate, IntPtr lpvEnvironment, IntPtr lpszCurDir, IntPtr lpsiStartInfo, ProcessInfo lppiProcInfo)
        {
            // The security, inheritance, creation-flag, environment, directory and startup
            // arguments are ignored here, and hThread and dwThreadID are never filled in, unlike
            // the WinCE CreateProcess, which on success fills in all four members of the process
            // information; this stub returns 1 whenever Process.Start returns without throwing.
            Process p = Process.Start(new ProcessStartInfo(lpszImageName, lpszCmdLine) { UseShellExecute = false });
            lppiProcInfo.hProcess = p.Handle;
            lppiProcInfo.dwProcessID = p.Id;
            return 1;
        }

        private static byte[] Sz(string text)
        {
            return Encoding.Unicode.GetBytes(text + "\0");
        }

        // The store is kept in the text format of a registry export:
        //   [HKEY_LOCAL_MACHINE\Some\Key]
        //   "Text"="a \"quoted\" \\ value"
        //   "Number"=dword:0000000a
        //   "Other"=hex(3):01,02
        private static void Load(string file)
        {
            if (!File.Exists(file))
                return;
            Key key = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string path = line.Substring(1, line.Length - 2);
                    int cut = path.IndexOf('\\');
                    int root = Array.IndexOf(RootNames, cut < 0 ? path : path.Substring(0, cut));
                    key = root < 0 ? null : Find(handles[0x80000000 + (uint)root], cut < 0 ? null : path.Substring(cut + 1), true);
                }
                else if (key != null && line.StartsWith("\""))
                {
                    int eq = line.IndexOf("\"=", 1);
                    while (eq > 0 && line[eq - 1] == '\\' && line[eq - 2] != '\\')
                        eq = line.IndexOf("\"=", eq + 1);
                    string name = Unescape(line.Substring(1, eq - 1));
                    string data = line.Substring(eq + 2);
                    if (data.StartsWith("\""))
                        key.Values[name] = new KeyValuePair<int, byte[]>(REG_SZ, Sz(Unescape(data.Substring(1, data.Length - 2))));
                    else if (data.StartsWith("dword:"))
                        key.Values[name] = new KeyValuePair<int, byte[]>(REG_DWORD, BitConverter.GetBytes(uint.Parse(data.Substring(6), NumberStyles.HexNumber)));
                    else if (data.StartsWith("hex("))
                    {
                        int close = data.IndexOf("):");
                        string[] hex = data.Substring(close + 2).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        byte[] bytes = new byte[hex.Length];
                        for (int i = 0; i < hex.Length; i++)
                            bytes[i] = byte.Parse(hex[i], NumberStyles.HexNumber);
                        key.Values[name] = new KeyValuePair<int, byte[]>(int.Parse(data.Substring(4, close - 4), NumberStyles.HexNumber), bytes);
                    }
                }
            }
        }

        private static void Save()
        {
            StringBuilder text = new StringBuilder();
            for (uint i = 0; i < RootNames.Length; i++)
                Write(text, RootNames[i], handles[0x80000000 + i]);
            File.WriteAllText(StorePath, text.ToString());
        }

        private static void Write(StringBuilder text, string path, Key key)
        {
            text.Append("[").Append(path).Append("]\r\n");
            foreach (KeyValuePair<string, KeyValuePair<int, byte[]>> v in key.Values)
            {
                text.Append("\"").Append(Escape(v.Key)).Append("\"=");
                byte[] bytes = v.Value.Value;
                // A string value is written without its trailing NULs, and Load gives it back
                // exactly one through Sz. So once the store is reloaded, a REG_SZ set with no NUL,
                // or with several, comes back ending in a single NUL. The device's registry, by
                // contrast, returns the bytes exactly as they were set.
                if (v.Value.Key == REG_SZ)
                    text.Append("\"").Append(Escape(Encoding.Unicode.GetString(bytes).TrimEnd('\0'))).Append("\"");
                else if (v.Value.Key == REG_DWORD && bytes.Length == 4)
                    text.Append("dword:").Append(BitConverter.ToUInt32(bytes, 0).ToString("x8"));
                else
                    text.Append("hex(").Append(v.Value.Key.ToString("x")).Append("):").Append(BitConverter.ToString(bytes).Replace('-', ','));
                text.Append("\r\n");
            }
            foreach (KeyValuePair<string, Key> sub in key.SubKeys)
                Write(text, path + "\\" + sub.Key, sub.Value);
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static string Unescape(string s)
        {
            return s.Replace("\\\"", "\"").Replace("\\\\", "\\");
        }
    }
}
