using System;
using System.Data;
using Advantech.Common;

namespace AdamNET
{
    public partial class FormMain
    {
        /// <summary>
        /// Reads a favourites row's COM columns back, as newAdamDevice and ModifyTheDevice_Adam
        /// write them: Timeout0 is the timeout and Timeout3 the scan interval, and the line
        /// settings are stored by their enum names. An empty column leaves the caller's value.
        /// </summary>
        private void GetCOMsetting(ref int i_Timeout, ref int i_ScanInterval, ref Baudrate i_Baudrate, ref Databits i_Databits, ref Parity i_Parity, ref Stopbits i_Stopbits, DataRow i_Row)
        {
            if (i_Row["Timeout0"].ToString() != "")
                i_Timeout = System.Convert.ToInt32(i_Row["Timeout0"].ToString());
            if (i_Row["Timeout3"].ToString() != "")
                i_ScanInterval = System.Convert.ToInt32(i_Row["Timeout3"].ToString());
            if (i_Row["Baudrate"].ToString() != "")
                i_Baudrate = (Baudrate)Enum.Parse(typeof(Baudrate), i_Row["Baudrate"].ToString());
            if (i_Row["Databits"].ToString() != "")
                i_Databits = (Databits)Enum.Parse(typeof(Databits), i_Row["Databits"].ToString());
            if (i_Row["Parity"].ToString() != "")
                i_Parity = (Parity)Enum.Parse(typeof(Parity), i_Row["Parity"].ToString());
            if (i_Row["Stopbits"].ToString() != "")
                i_Stopbits = (Stopbits)Enum.Parse(typeof(Stopbits), i_Row["Stopbits"].ToString());
        }
    }
}
