using System;
using System.Runtime.InteropServices;

namespace AdvRefFunc
{
    /// <summary>
    /// Group motion limits: four 8-byte doubles at offsets 0, 8, 16 and 24, 32 bytes in all. The
    /// offsets must stay as they are so saved binary files keep their layout.
    /// </summary>
    public class MOT_GP_CONFIG : SelfMarshalledStruct
	{
        /// <summary>
        /// 構造を初期化 .
        /// </summary>
        public MOT_GP_CONFIG()
            : base(32)
		{
		}

        /// <summary>
        /// 構体を byte配列から情報コピーして初期化 .
        /// </summary>
        /// <param name="data">構体データのbyte配列 .</param>
        public MOT_GP_CONFIG(byte[] data, int offset)
            : base(data, offset)
		{
		}

        /// <summary>
        /// 構体を IntPtr配列から情報コピーして初期化 .
        /// </summary>
        /// <param name="data">構体データのByte配列 .</param>
        public MOT_GP_CONFIG(IntPtr pData, int offset)
            : base(32)
        {
            // Copies 32 bytes, starting offset bytes past pData, into this buffer.
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), data, 0, 32);
        }

        /// <summary>
        /// 　最大速度
        /// </summary>
        public double MaxVel
        {
            get { return GetDouble(0); }
            set { SetDouble(0, value); }
        }

        /// <summary>
        /// 最大加速度
        /// </summary>
        public double MaxAcc
        {
            get { return GetDouble(8); }
            set { SetDouble(8, value); }
        }

        /// <summary>
        /// 　最大減速度
        /// </summary>
        public double MaxDec
        {
            get { return GetDouble(16); }
            set { SetDouble(16, value); }
        }

        /// <summary>
        ///     jerk
        /// </summary>
        public double MaxJerk
        {
            get { return GetDouble(24); }
            set { SetDouble(24, value); }
        }

    }

	/// <summary>
	/// Axis configuration, 176 bytes. The two Null fields pad so that the doubles after them sit on
	/// 8-byte offsets.
	/// </summary>
	public class MOT_AX_CONFIG : SelfMarshalledStruct
	{
        /// <summary>
        /// 構造を初期化 .
        /// </summary>
        public MOT_AX_CONFIG()
            : base(176)
		{
		}

        /// <summary>
        /// 構体を byte配列から情報コピーして初期化 .
        /// </summary>
        /// <param name="data">構体データのbyte配列 .</param>
        public MOT_AX_CONFIG(byte[] data, int offset)
            : base(data, offset)
		{
		}

        /// <summary>
        /// 構体を IntPtr配列から情報コピーして初期化 .
        /// </summary>
        /// <param name="data">構体データのByte配列 .</param>
        public MOT_AX_CONFIG(IntPtr pData, int offset)
            : base(176)
        {
            // Copies all 176 bytes, starting offset bytes past pData.
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), data, 0, 176);
        }

        /// <summary>
        /// 1パスの移動距離
        /// </summary>
        public uint PlsPerUnit
        {
            get { return GetUInt32(0); }
            set { SetUInt32(0, value); }
        }

        /// <summary>
        ///  Null
        /// </summary>
        public uint NullPara
        {
            // Padding after the 4-byte PlsPerUnit puts MaxVel at offset 8.
            get { return GetUInt32(4); }
            set { SetUInt32(4, value); }
        }

        /// <summary>
        ///     最大速度
        /// </summary>
        public double MaxVel
        {
            get { return GetDouble(8); }
            set { SetDouble(8, value); }
        }

        /// <summary>
        ///     最大加速度
        /// </summary>
        public double MaxAcc
        {
            get { return GetDouble(16); }
            set { SetDouble(16, value); }
        }

        /// <summary>
        ///     最大減速度
        /// </summary>
        public double MaxDec
        {
            get { return GetDouble(24); }
            set { SetDouble(24, value); }
        }

        /// <summary>
        ///     jerk
        /// </summary>
        public double MaxJerk
        {
            get { return GetDouble(32); }
            set { SetDouble(32, value); }
        }

        /// <summary>
        ///     Pulse input mode
        ///     0=None
        ///     1=1-Pulse, CW(+), CCW(-)
        ///     2=1-Pulse, CW, CCW
        ///     3=2-Pulse    Ph A(+), Ph B(-)
        ///     4=90 Phase shift -A, +B
        /// </summary>
        public uint PlsInMde
        {
            get { return GetUInt32(40); }
            set { SetUInt32(40, value); }
        }

        /// <summary>
        ///     Pulse input logic
        ///     0=None
        ///     1=pos edge forward
        ///     2=neg edge forward, pos reverse
        ///     3=7404 (dbl inverted) (pos edge forward)
        /// </summary>
        public uint PlsInLogic
        {
            get { return GetUInt32(44); }
            set { SetUInt32(44, value); }
        }

        /// <summary>
        ///     Pulse input mode
        ///     0=None
        ///     1=internal counter
        ///     2=external counter
        /// </summary>
        public uint PlsInSrc
        {
            get { return GetUInt32(48); }
            set { SetUInt32(48, value); }
        }

        /// <summary>
        ///     Pulse output mode
        ///     0=None
        ///     1=1-Pulse, CW pos, CCW neg, CW neg, CCW neg
        ///     2=1-Pulse, CW pos, CCW pos
        ///     4=2-Pulse, Pls pos, Dir (pos=CCW,neg=CW)
        ///     5=2-Pulse, Pls pos, Dir (pos=CW,neg=CCW)
        ///     9=90 Phase Shift, +A, -B
        ///     256 Direction only, dir out(+), no count
        /// </summary>
        public uint PlsOutMde
        {
            get { return GetUInt32(52); }
            set { SetUInt32(52, value); }
        }

        /// <summary>
        ///     Alarm enable
        /// </summary>
        public uint AlmEnable
        {
            get { return GetUInt32(56); }
            set { SetUInt32(56, value); }
        }

        /// <summary>
        ///     Alarm logic
        /// </summary>
        public uint AlmLogic
        {
            get { return GetUInt32(60); }
            set { SetUInt32(60, value); }
        }

        /// <summary>
        ///     Alarm Reaction
        /// </summary>
        public uint AlmReact
        {
            get { return GetUInt32(64); }
            set { SetUInt32(64, value); }
        }

        /// <summary>
        ///     In position signal enable
        /// </summary>
        public uint InpEnable
        {
            get { return GetUInt32(68); }
            set { SetUInt32(68, value); }
        }

        /// <summary>
        ///     In position signal logic
        /// </summary>
        public uint InpLogic
        {
            get { return GetUInt32(72); }
            set { SetUInt32(72, value); }
        }

        /// <summary>
        ///     Error counter reset logic
        /// </summary>
        public uint ErcLogic
        {
            get { return GetUInt32(76); }
            set { SetUInt32(76, value); }
        }

        /// <summary>
        ///     Error counter reset on time
        /// </summary>
        public uint ErcOnTime
        {
            get { return GetUInt32(80); }
            set { SetUInt32(80, value); }
        }

        /// <summary>
        ///     Error counter reset off time
        /// </summary>
        public uint ErcOffTime
        {
            get { return GetUInt32(84); }
            set { SetUInt32(84, value); }
        }

        /// <summary>
        /// Error counter reset output mode
        ///     0=None
        ///     1=Rep after inp not OK
        ///     2=Rep after inp OK
        /// </summary>
        public uint ErcEnMde
        {
            get { return GetUInt32(88); }
            set { SetUInt32(88, value); }
        }

        /// <summary>
        /// SD Signal Enable
        ///     0=Disable
        ///     1=Enable
        /// </summary>
        public uint SdEnable
        {
            get { return GetUInt32(92); }
            set { SetUInt32(92, value); }
        }

        /// <summary>
        ///     SD Logic
        /// </summary>
        public uint SdLogic
        {
            get { return GetUInt32(96); }
            set { SetUInt32(96, value); }
        }

        /// <summary>
        ///SD Reaction
        ///     0=Halt immediately
        ///     1=Decelerate to stop
        /// </summary>
        public uint SdReact
        {
            get { return GetUInt32(100); }
            set { SetUInt32(100, value); }
        }

        /// <summary>
        /// SD in Latch enable/disable
        ///     0=Disable
        ///     1=Enable
        /// </summary>
        public uint SdLatch
        {
            get { return GetUInt32(104); }
            set { SetUInt32(104, value); }
        }

        /// <summary>
        ///Enable/Disable Latch
        /// </summary>
        public uint LatchEn
        {
            get { return GetUInt32(108); }
            set { SetUInt32(108, value); }
        }

        /// <summary>
        /// Latch signal logic
        ///     0=Latch on pos
        ///     1=Latch on neg
        /// </summary>
        public uint LatchLogic
        {
            get { return GetUInt32(112); }
            set { SetUInt32(112, value); }
        }

        /// <summary>
        ///Enable EL
        ///     0=Disable
        ///     1=Enable
        /// </summary>
        public uint ElEnable
        {
            get { return GetUInt32(116); }
            set { SetUInt32(116, value); }
        }

        /// <summary> 
        /// EL Logic  
        ///     0=HI
        ///     1=LO
        /// </summary>
        public uint ElLogic
        {
            get { return GetUInt32(120); }
            set { SetUInt32(120, value); }
        }

        /// <summary>
        ///EL reaction
        ///     0=Halt immediately
        ///     1=Decelerate to stop
        /// </summary>
        public uint ElReact
        {
            get { return GetUInt32(124); }
            set { SetUInt32(124, value); }
        }

        /// <summary>
        ///Enable MEL
        ///     0=Disable
        ///     1=Enable
        /// </summary>
        public uint SwMelEnable
        {
            get { return GetUInt32(128); }
            set { SetUInt32(128, value); }
        }

        /// <summary>
        ///Enable PEL
        ///     0=Disable
        ///     1=Enable
        /// </summary>
        public uint SwPelEnable
        {
            get { return GetUInt32(132); }
            set { SetUInt32(132, value); }
        }

        /// <summary>
        ///MEL reaction
        ///     0=Halt immediately
        ///     1=Decelerate to stop
        /// </summary>
        public uint SwMelReact
        {
            get { return GetUInt32(136); }
            set { SetUInt32(136, value); }
        }

        /// <summary>
        ///PEL reaction
        ///     0=Halt immediately
        ///     1=Decelerate to stop
        /// </summary>
        public uint SwPelReact
        {
            get { return GetUInt32(140); }
            set { SetUInt32(140, value); }
        }

        /// <summary>
        ///software MEL value
        /// </summary>
        public int SwMelValue
        {
            get { return GetInt32(144); }
            set { SetInt32(144, value); }
        }

        /// <summary>
        ///software PEL value
        /// </summary>
        public int SwPelValue
        {
            get { return GetInt32(148); }
            set { SetInt32(148, value); }
        }

        /// <summary>
        /// Origin signal logic   
        ///     0= Hi
        ///     1= Lo
        /// </summary>
        public uint OrgLogic
        {
            get { return GetUInt32(152); }
            set { SetUInt32(152, value); }
        }

        /// <summary>
        ///EZ signal logic
        ///     0= Lo-Hi pulse Ez is +
        ///     1= Hi-Lo pulse Ez is -
        /// </summary>
        public uint EzLogic
        {
            get { return GetUInt32(156); }
            set { SetUInt32(156, value); }
        }

        /// <summary>
        ///Position lag protection enable
        ///    0=Disable
        ///    1= Enable
        /// </summary>
        public uint PosLagEn
        {
            get { return GetUInt32(160); }
            set { SetUInt32(160, value); }
        }

        /// <summary>
        /// Null
        /// </summary>
        public uint NullPara2
        {
            // Padding after the uint at 160 puts MaxPosLag at 168; 168 + 8 = 176, the full size.
            get { return GetUInt32(164); }
            set { SetUInt32(164, value); }
        }

        /// <summary>
        ///Actual position lag maximum
        /// </summary>
        public double MaxPosLag
        {
            get { return GetDouble(168); }
            set { SetDouble(168, value); }
        }

    }

	/// <summary>
	/// Device configuration, 1464 bytes. Six uints fill 0 to 23, eight 176-byte axis blocks fill 24
	/// to 1431 (8 × 176 = 1408), and one 32-byte group block fills 1432 to 1463.
	/// </summary>
	public class MOT_DEV_CONFIG : SelfMarshalledStruct
	{
        /// <summary>
        /// 構造を初期化 .
        /// </summary>
        public MOT_DEV_CONFIG()
            : base(1464)
		{
		}

        /// <summary>
        /// 構体を byte配列から情報コピーして初期化 .
        /// </summary>
        /// <param name="data">構体データのbyte配列 .</param>
        public MOT_DEV_CONFIG(byte[] data, int offset)
            : base(data, offset)
		{
		}

        /// <summary>
        /// 構体を IntPtr配列から情報コピーして初期化 .
        /// </summary>
        /// <param name="data">構体データのByte配列 .</param>
        public MOT_DEV_CONFIG(IntPtr pData, int offset)
            : base(1464)
        {
            // Copies all 1464 bytes, starting offset bytes past pData.
            Marshal.Copy(new IntPtr(pData.ToInt64() + offset), data, 0, 1464);
        }

        /// <summary>
        /// コミュニケーションコントローラのBaud Rete1
        /// </summary>
        public uint MstrBaudRate0
        {
            get { return GetUInt32(0); }
            set { SetUInt32(0, value); }
        }

        /// <summary>
        /// コミュニケーションコントローラのBaud Rete2
        /// </summary>
        public uint MstrBaudRate1
        {
            get { return GetUInt32(4); }
            set { SetUInt32(4, value); }
        }

        /// <summary>
        /// サーバ種類
        /// </summary>
        public uint MstrDevType
        {
            get { return GetUInt32(8); }
            set { SetUInt32(8, value); }
        }

        /// <summary>
        /// Waitchdog を使用するか
        ///      0=使用しない
        ///      1=使用する
        /// </summary>
        public uint CommWdgMde
        {
            get { return GetUInt32(12); }
            set { SetUInt32(12, value); }
        }

        /// <summary>
        /// SERVO共有メモリの書き込み方式
        ///      0=3*32byteずつ書く
        ///      1=192byte書く
        /// </summary>
        public uint FwMemMde
        {
            get { return GetUInt32(16); }
            set { SetUInt32(16, value); }
        }

        /// <summary>
        /// SERVOカード数
        ///      0=0
        ///      1=3
        ///      2=6
        /// </summary>
        public uint SlvDevType
        {
            get { return GetUInt32(20); }
            set { SetUInt32(20, value); }
        }

        /// <summary>
        /// 24からの場所に、軸Config情報が並んでいるので、配列でアクセスするには便利なようにする。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public MOT_AX_CONFIG MotAxConfig(int index)
        {
            // Valid indexes are 0 to 7. Index 2 starts at 24 + 2×176 = 376.
            return new MOT_AX_CONFIG(Data, 24 + index*176);
        }

        /// <summary>
        /// 1432からの場所に、GP Config情報が並んでいるので、配列でアクセスするには便利なようにする。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public MOT_GP_CONFIG MotGpConfig(int index)
        {
            // Only one 32-byte block fits between 1432 and the end at 1464, so only index 0 falls
            // inside the buffer.
            return new MOT_GP_CONFIG(Data, 1432 + index * 32);
        }

        /// <summary>
        /// 2進ファイルに直接格納する
        /// ボコンを纏めて書く時に使う。
        /// </summary>
        /// <param name="filename">ボコン名</param>
        /// <returns>true=操作成功</returns>
        public bool WriteToBinaryFile(string filename)
        {
            System.IO.FileStream fileStream = null;
            try
            {
                // FileMode.Create replaces any existing file, which then holds exactly Data.Length
                // bytes.
                fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                if (null == fileStream)
                    throw new Exception("Invalid file operation");
                fileStream.Write(this.Data, 0, this.Data.Length);
                if (null != fileStream)
                    fileStream.Close();
                return true;
            }
            catch (Exception)
            {
                // Any I/O error, such as a bad path or denied access, yields false instead of an
                // exception; a file opened before it is closed.
                if (null != fileStream)
                    fileStream.Close();
                return false;
            }
        }

        /// <summary>
        /// 2進ファイルから直接読み込む。
        /// ボコンを纏めて書く時に使う。
        /// </summary>
        /// <param name="filename">ボコン名</param>
        /// <returns>true=操作成功</returns>
        public bool ReadFromBinaryFile(string filename)
        {
            System.IO.FileStream fileStream = null;
            try
            {
                fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fileStream);
                // ReadBytes stops at end of file, so the new buffer holds the file's bytes, up to
                // Data.Length of them; a shorter file is no configuration and leaves this one as it
                // was.
                byte[] fileBytes = reader.ReadBytes(this.Data.Length);
                reader.Close();
                reader = null;
                if (fileBytes.Length != this.Data.Length)
                    return false;
                this.data = fileBytes;
                // The new array starts at this configuration's first byte, so the offset into it
                // is reset to 0.
                this.baseOffset = 0;
                return true;
            }
            catch (Exception)
            {
                if (null != fileStream)
                    fileStream.Close();
                return false;
            }
        }

     }
}
