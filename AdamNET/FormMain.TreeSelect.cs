/*
 * Reacts to a tree-node selection by choosing a handler from the node's image index, and for
 * 4000-series nodes loads a plug-in form from a DLL named after the module. LoadFormDll4k builds
 * the DLL path and form type name from the node text, creates the form by reflection, closes the
 * shared adamCom port, copies the port's serial settings from comSet into the form's properties,
 * and shows it inside panelMain. treeViewAfterSelect shows a wait cursor, resets panelMain's
 * scroll bars and then dispatches.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Advantech.AdamForm;
using Microsoft.Win32;
using Advantech.Adam;
using Advantech.Adam5550;

namespace AdamNET
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region FormMain Function

        //Load form dll for 4k series
        private void LoadFormDll4k(TreeNode e, int port, int iAddr, bool bIsModbus)
        {
            string sModuleName;
            string sAppDir;
            string sAssemblyName;
            string sAssemblyPath;
            string sFormName;
            Form FormTemp;

            // The module name is the text before the first "(", so "4017(1)" gives assembly
            // "Adam4017", file "Adam4017.dll" and type "Adam4017.FormAdam4017". This line runs
            // outside the try block, so text without "(" throws here to the caller.
            sModuleName = e.Text.Substring(0, e.Text.IndexOf("("));
            if (!GetAdamNETAppDir(out sAppDir))
                sAppDir = @"\HardDisk\Adam.NET Utility";

            sAssemblyName = "Adam" + sModuleName;
            // The backslash path is rewritten with the platform's separator character.
            sAssemblyPath = (sAppDir + @"\program\plug\" + sAssemblyName + ".dll").Replace('\\', Path.DirectorySeparatorChar);

            sFormName = "Form" + sAssemblyName;
            if (true == bIsModbus)
                sFormName = sFormName + "Modbus";

            try
            {
                // find assembly file
                FileInfo TestFile = new FileInfo(sAssemblyPath);
                // A missing file only sets the status text; adamCom and ProgForm are left as they
                // were.
                if (!TestFile.Exists)
                {
                    statusBarMain.Text = "Failed to find the assembly file!";
                    return;
                }

                // load assembly file
                Assembly plugInAssembly = Assembly.LoadFrom(sAssemblyPath);

                // create instance
                string sModuleFormName = sAssemblyName + "." + sFormName;

                // GetType returns null for an unknown type name, and CreateInstance then throws,
                // which the catch below turns into a status message.
                Type type = plugInAssembly.GetType(sModuleFormName);
                Object plugInForm = Activator.CreateInstance(type);

                // close existing ComPort before create new ComPort object to avoid "access deny" exception
                if (adamCom != null)
                {
                    // The port is closed before the plug-in form receives its settings.
                    adamCom.CloseComPort();
                    adamCom = null;
                }

                int nBaudrate;
                // Only the listed rates pass through; any other value, such as 115200, falls back
                // to 9600.
                if ((int)comSet[port].Baudrate == 1200)
                    nBaudrate = 1200;
                else if ((int)comSet[port].Baudrate == 2400)
                    nBaudrate = 2400;
                else if ((int)comSet[port].Baudrate == 4800)
                    nBaudrate = 4800;
                else if ((int)comSet[port].Baudrate == 9600)
                    nBaudrate = 9600;
                else if ((int)comSet[port].Baudrate == 19200)
                    nBaudrate = 19200;
                else if ((int)comSet[port].Baudrate == 38400)
                    nBaudrate = 38400;
                else if ((int)comSet[port].Baudrate == 57600)
                    nBaudrate = 57600;
                else
                    nBaudrate = 9600;

                int nParity;
                // Parity None maps to 0 and Odd to 1; every other parity value maps to 2.
                if (comSet[port].Parity == Advantech.Common.Parity.None)
                    nParity = 0;
                else if (comSet[port].Parity == Advantech.Common.Parity.Odd)
                    nParity = 1;
                else
                    nParity = 2;

                int nStopbits;
                // Stop bits One maps to 1; anything else maps to 2.
                if (comSet[port].Stopbits == Advantech.Common.Stopbits.One)
                    nStopbits = 1;
                else
                    nStopbits = 2;

                // set property
                PropertyInfo prop = type.GetProperty("PORT");
                // Each named property must exist on the plug-in type, since GetProperty returns
                // null for a missing name and SetValue then throws. Data bits are always set to 8.
                prop.SetValue(plugInForm, port, null);
                prop = type.GetProperty("ADDRESS");
                prop.SetValue(plugInForm, iAddr, null);
                prop = type.GetProperty("BAUDRATE");
                prop.SetValue(plugInForm, nBaudrate, null);
                prop = type.GetProperty("PARITY");
                prop.SetValue(plugInForm, nParity, null);
                prop = type.GetProperty("DATABITS");
                prop.SetValue(plugInForm, 8, null);
                prop = type.GetProperty("STOPBITS");
                prop.SetValue(plugInForm, nStopbits, null);
                prop = type.GetProperty("TIMEOUT");
                prop.SetValue(plugInForm, comSet[port].Timeout, null);
                prop = type.GetProperty("SCANINTERVAL");
                prop.SetValue(plugInForm, comSet[port].ScanInterval, null);
                prop = type.GetProperty("SELTREENODE");
                prop.SetValue(plugInForm, e, null);

                ProgForm = (Form)plugInForm;

                // set panelMain
                ProgForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                FormTemp = ProgForm;
                // ScrollBarEnable takes its argument by ref, so a local copy of ProgForm is
                // passed.
                panelMain.ScrollBarEnable(ref FormTemp);
                FormTemp.Show();
            }
            catch
            {
                // Any exception from loading, creating or configuring the form ends up here.
                statusBarMain.Text = "Failed to load the assembly file!";
            }
        }

		// Selected a node of the tree
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            treeViewAfterSelect(e.Node);	
		}

        private void treeViewAfterSelect(TreeNode e)
        {
            // Selections made while the form is closing are ignored.
            if (m_ClosingFlag)
                return;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            panelMain.ScrollBarInitial();
            // Image indexes 8, 16 and 18 go to the 4k/6k handler, and 10, 20, 12 and 36 go to the
            // 5k handler.
            if (e.ImageIndex == 8 || e.ImageIndex == 16 || e.ImageIndex == 18)
                treeViewAfterSelect_4k6k(e);
            else if (e.ImageIndex == 10 || e.ImageIndex == 20 || e.ImageIndex == 12 || e.ImageIndex == 36)
                treeViewAfterSelect_5k(e);
            else if (e.ImageIndex == 38 || e.ImageIndex == 40)
            {
                // Resources held by the current forms are released before Integrate5k_50xx is
                // called with null.
                ReleaseAllFormResource();
                Integrate5k_50xx(null);
            }
            else
                treeViewAfterSelect_Main(e);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

		#endregion

	}
}
