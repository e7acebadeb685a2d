/*
 * Tests of AdvRefFunc's INI lookups and writes by section and key, registry values and subkey
 * listing under HKLM, the fixed-layout motion device configuration record with its axis and group
 * views, and motion device and axis objects. The INI tests each write a fresh temp file and then
 * call the static read and write methods on it. The configuration test round-trips one record
 * through a file and through native memory. The motion tests open a device by its number, then an
 * axis or ring on it, and poll until the state changes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using AdvRefFunc;
using Xunit;

namespace Tests
{
    public class IniTests
    {
        /// <summary>
        /// Returns the path of a new temp file holding the text, so no two tests share an INI file.
        /// </summary>
        private static string Ini(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LooksUpAKeyInItsSection()
        {
            string path = Ini("[5202]\r\nDllName=LibX202\r\n[5240]\r\nDllName=LibX240\r\n");
            // Starting non-null shows that a found key replaces the value.
            string value = "unchanged";
            Assert.True(INI_read_write.GetProfileStringEx("5240", "DllName", ref value, path));
            Assert.Equal("LibX240", value);
            Assert.False(INI_read_write.GetProfileStringEx("5999", "DllName", ref value, path));
            Assert.False(INI_read_write.GetProfileStringEx("5202", "Missing", ref value, path));
            // Neither failed lookup wrote to value: it still holds what the last successful lookup
            // found.
            Assert.Equal("LibX240", value);
        }

        [Fact]
        public void MatchesTheWholeKeyNotItsEnding()
        {
            // DllName ends in "Name", and section B also has a Name, so only the whole key in
            // section A may match: Y, not X or Z.
            string path = Ini("[A]\r\nDllName=X\r\nName=Y\r\n[B]\r\nName=Z\r\n");
            string value = null;
            Assert.True(INI_read_write.GetProfileStringEx("A", "Name", ref value, path));
            Assert.Equal("Y", value);
            // Rewriting Name must leave DllName, the line above it, as it was.
            Assert.True(INI_read_write.WriteProfileStringEx("A", "Name", "W", path));
            Assert.True(INI_read_write.GetProfileStringEx("A", "DllName", ref value, path));
            Assert.Equal("X", value);
            Assert.True(INI_read_write.GetProfileStringEx("A", "Name", ref value, path));
            Assert.Equal("W", value);
        }

        [Fact]
        public void AKeyOfALaterSectionIsNotFound()
        {
            string path = Ini("[A]\r\nOther=1\r\n[B]\r\nName=Z\r\n");
            string value = null;
            // Name appears only under [B], so the search of [A] has to stop at the next header.
            Assert.False(INI_read_write.GetProfileStringEx("A", "Name", ref value, path));
        }

        [Fact]
        public void WritesWhereTheFileEndsWithoutALineBreak()
        {
            // The matched line is the file's last, with no CRLF after it, so the write must
            // replace "Y" without touching Other.
            string path = Ini("[A]\r\nOther=1\r\nName=Y");
            string value = null;
            Assert.True(INI_read_write.GetProfileStringEx("A", "Name", ref value, path));
            Assert.Equal("Y", value);
            Assert.True(INI_read_write.WriteProfileStringEx("A", "Name", "W", path));
            Assert.True(INI_read_write.GetProfileStringEx("A", "Other", ref value, path));
            Assert.Equal("1", value);
            Assert.True(INI_read_write.GetProfileStringEx("A", "Name", ref value, path));
            Assert.Equal("W", value);
            // A section header on the last line.
            path = Ini("[B]\r\nX=1\r\n[A]");
            Assert.False(INI_read_write.GetProfileStringEx("A", "Name", ref value, path));
            // The new key must go on its own line below the last-line header and leave section B
            // readable.
            Assert.True(INI_read_write.WriteProfileStringEx("A", "Name", "V", path));
            Assert.True(INI_read_write.GetProfileStringEx("A", "Name", ref value, path));
            Assert.Equal("V", value);
            Assert.True(INI_read_write.GetProfileStringEx("B", "X", ref value, path));
            Assert.Equal("1", value);
        }
    }

    public class RegistryTests
    {
        /// <summary>
        /// The predefined Win32 handle value of HKEY_LOCAL_MACHINE.
        /// </summary>
        private const uint HKLM = 0x80000002;
        private const string Key = "SOFTWARE\\Tests\\RegistryTests";

        [Fact]
        public void SetsAndReadsBackStringsAndInts()
        {
            // The setters are expected to return 0 when they succeed.
            Assert.Equal(0, Registry.SetString(HKLM, Key, "Text", "AUTO"));
            Assert.Equal(0, Registry.SetInt(HKLM, Key, "Number", -7));
            // REG_SZ comes back with its NUL, which the callers cut at.
            Assert.Equal("AUTO\0", Registry.GetString(HKLM, Key, "Text"));
            Assert.Equal(-7, Registry.GetInt(HKLM, Key, "Number"));
        }

        [Fact]
        public void AMissingOrDeletedValueReadsAsNull()
        {
            Assert.Null(Registry.GetString(HKLM, Key + "\\Nowhere", "Text"));
            Registry.SetString(HKLM, Key, "Gone", "x");
            Assert.Equal(0, Registry.DeleteValue(HKLM, Key, "Gone"));
            Assert.Null(Registry.GetString(HKLM, Key, "Gone"));
        }

        [Fact]
        public void ListsEachSubkeyByItsOwnName()
        {
            // Clears subkeys left by earlier runs, so the list holds just these three.
            Registry.DeleteKey(HKLM, Key + "\\List");
            foreach (string name in new[] { "Dev#00001003", "Dev#00001105", "Dev#0000100A" })
                Registry.SetString(HKLM, Key + "\\List\\" + name, "DevName", name);
            string[] names = Registry.GetSubKeyList(HKLM, Key + "\\List");
            // The names come back in ordinal order ('0' sorts before '1', so 100A precedes 1105),
            // and the slot after the last name is null.
            Assert.Equal(new[] { "Dev#00001003", "Dev#0000100A", "Dev#00001105", null }, new[] { names[0], names[1], names[2], names[3] });
        }
    }

    public class ConfigRecordTests
    {
        [Fact]
        public void ADeviceConfigurationGoesToAFileAndComesBackEqual()
        {
            MOT_DEV_CONFIG config = new MOT_DEV_CONFIG();
            config.MstrBaudRate1 = 3;
            // Each part is a view: what is written through it lands in the record.
            config.MotAxConfig(2).MaxVel = 12345.5;
            config.MotAxConfig(2).SwMelValue = -20000;
            config.MotAxConfig(7).PlsOutMde = 16;
            config.MotGpConfig(0).MaxJerk = 0.25;
            string path = Path.GetTempFileName();
            Assert.True(config.WriteToBinaryFile(path));
            // 1464 = 24 header bytes + 8 axis parts of 176 bytes + 32 bytes of group part, which
            // therefore starts at 24 + 8 * 176 = 1432.
            Assert.Equal(1464, new FileInfo(path).Length);

            MOT_DEV_CONFIG read = new MOT_DEV_CONFIG();
            Assert.True(read.ReadFromBinaryFile(path));
            Assert.Equal(config.Data, read.Data);
            Assert.Equal(3u, read.MstrBaudRate1);
            Assert.Equal(12345.5, read.MotAxConfig(2).MaxVel);
            Assert.Equal(-20000, read.MotAxConfig(2).SwMelValue);
            Assert.Equal(16u, read.MotAxConfig(7).PlsOutMde);
            Assert.Equal(0.25, read.MotGpConfig(0).MaxJerk);
            // Little-endian at 24 + 7 * 176 + 52.
            Assert.Equal(16, read.Data[24 + 7 * 176 + 52]);

            // From native memory, which lies past 4 GB in a 64-bit process.
            IntPtr native = Marshal.AllocHGlobal(1 << 20);
            // The buffer is far larger than the record; only its first 1464 bytes are filled.
            Marshal.Copy(config.Data, 0, native, 1464);
            // The (pointer, offset) constructors read the record from native memory, here from
            // offset 0.
            Assert.Equal(config.Data, new MOT_DEV_CONFIG(native, 0).Data);
            // Axis 2 starts at 24 + 2 * 176 = 376.
            Assert.Equal(12345.5, new MOT_AX_CONFIG(native, 24 + 2 * 176).MaxVel);
            Assert.Equal(0.25, new MOT_GP_CONFIG(native, 1432).MaxJerk);
            Marshal.FreeHGlobal(native);

            // A short file is no configuration: the record keeps what it held.
            File.WriteAllBytes(path, new byte[100]);
            Assert.False(read.ReadFromBinaryFile(path));
            Assert.Equal(config.Data, read.Data);
        }
    }

    public class MotionTests
    {
        [Fact]
        public void AnAxisMovesRelativeAndReportsPositionAndState()
        {
            CDeviceObject device = new CDeviceObject(0x00001005);
            // The opened device is expected to report four axes; axis 1 is then opened on it.
            Assert.True(device.DeviceOpen());
            Assert.Equal(4u, device.DevAxesCount);
            CAxisObject axis = new CAxisObject(device, 1);
            Assert.True(axis.AxisOpen());
            axis.VelHigh = 20000;
            axis.VelLow = 1000;
            Assert.Equal(20000, axis.VelHigh);
            axis.ServoON(true);
            // After ServoON(true), bit 14 of the motion I/O status is expected to be set.
            Assert.NotEqual(0u, axis.MotionIOStatus() & (1u << 14));
            // Zeroes the counters, so after the move both equal its distance of 1000.
            axis.ResetCounter();

            axis.RelativeMove(1000);
            // Right after the command the axis is in point-to-point motion; the loop then waits up
            // to 100 × 10 ms for READY.
            Assert.Equal((int)CAxisObject.AxisState.STA_AX_PTP, axis.GetAxisState());
            for (int i = 0; i < 100 && axis.GetAxisState() != (int)CAxisObject.AxisState.STA_AX_READY; i++)
                Thread.Sleep(10);
            Assert.Equal((int)CAxisObject.AxisState.STA_AX_READY, axis.GetAxisState());
            Assert.Equal(1000, axis.CommandCounter);
            Assert.Equal(1000, axis.FeedbackCounter);
            axis.AxisClose();
            device.DeviceClose();
        }

        [Fact]
        public void EachRingHasItsOwnStateAndBaudRate()
        {
            CDeviceObject master = new CDeviceObject(0x00001F00);
            Assert.True(master.DeviceOpen());
            master.MasOpera_StartRing(1);
            // Starting ring 1 puts it in SYNC_STA; stopping it reads back as 0.
            Assert.Equal((ushort)CDeviceObject.ComStatus.SYNC_STA, master.MasOpera_GetComStatus(1));
            master.MasOpera_StopRing(1);
            Assert.Equal(0, master.MasOpera_GetComStatus(1));
            Assert.True(master.MasOpera_SetBaudRate(1, 3));
            Assert.Equal(3u, master.MasOpera_GetBaudRate(1));
            // Ring 0 still reads 2 after ring 1 was set to 3, so each ring keeps its own baud
            // rate.
            Assert.Equal(2u, master.MasOpera_GetBaudRate(0));
            master.DeviceClose();
        }
    }
}
