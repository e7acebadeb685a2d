using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Advantech.Motion;

namespace AdvRefFunc
{
    /// <summary>
    /// This class wraps a group of axes of one motion card that move together: a line over every
    /// member, an arc over the first two, or a path of such segments read from a path file. The
    /// card's group exists from the first AddAxis until GroupClose. The profile is kept here and
    /// written to the group before each move.
    /// </summary>
    public class CGroupObject
    {
        // Segment kinds of the card's path buffer.
        private const uint PATH_LINE = 0, PATH_ARC_CW = 1, PATH_ARC_CCW = 2;
        // The card's group, 0 until the first AddAxis
        public uint m_GroupHandle;
        // Member axes in the order they were added
        List<CAxisObject> m_Axes = new List<CAxisObject>();
        // Movement mode the form stores: 0 relative, 1 absolute
        public short m_GpMoveMentMode;
        // Line end of each member axis
        public double[] LineEndArray = new double[4];
        // Arc centre and end of the first two member axes
        public double[] CenterArray = new double[2];
        public double[] EndArray = new double[2];
        // Arc direction: 0 CW, 1 CCW
        public short ArcDirection;
        // The defaults are those of CAxisObject.
        public double GpVelLow = 2000;
        public double GpVelHigh = 8000;
        public double GpAcc = 50000;
        public double GpDec = 50000;
        // 0 trapezoid, 1 S-curve
        public double GpJerk = 0;
        public double GpMaxVel = 800000;
        public double GpMaxAcc = 100000;
        public double GpMaxDec = 100000;

        public int AxisCount
        {
            get { return m_Axes.Count; }
        }

        public void AddAxis(CAxisObject Axis)
        {
            if (ADM_SUCCESS(Motion.mAcm_GpAddAxis(ref m_GroupHandle, Axis.m_AxisHandle)))
            {
                m_Axes.Add(Axis);
            }
        }

        public void RemoveAxis(CAxisObject Axis)
        {
            if (m_Axes.Contains(Axis) && ADM_SUCCESS(Motion.mAcm_GpRemoveAxis(m_GroupHandle, Axis.m_AxisHandle)))
            {
                m_Axes.Remove(Axis);
            }
        }

        /// <summary>
        /// The card's group state: those of an axis (0 disable, 1 ready, 2 stopping, 3 error stop),
        /// 4 while a group move runs and 5 while a member moves on its own. A group with no axis
        /// reads 0.
        /// </summary>
        public uint GroupState()
        {
            ushort state = 0;
            // As with GetAxisState, the return code is ignored and a failed read gives 0.
            Motion.mAcm_GpGetState(m_GroupHandle, ref state);
            return state;
        }

        public void GroupResetError()
        {
            ADM_SUCCESS(Motion.mAcm_GpResetError(m_GroupHandle));
        }

        /// <summary>
        /// Stops a group move; with no axis added there is nothing to stop.
        /// </summary>
        public void GroupStop()
        {
            if (m_GroupHandle != 0)
            {
                ADM_SUCCESS(Motion.mAcm_GpStopDec(m_GroupHandle));
            }
        }

        public void GroupClose()
        {
            if (m_GroupHandle != 0)
            {
                Motion.mAcm_GpClose(ref m_GroupHandle);
            }
            m_Axes.Clear();
        }

        /// <summary>
        /// Moves member i to LineEndArray[i], a distance from where it stands when relative.
        /// </summary>
        public void Line(bool Relative)
        {
            Move(new uint[] { PATH_LINE }, new bool[] { Relative }, new double[][] { LineEndArray }, new double[][] { null });
        }

        /// <summary>
        /// Moves the first two members round CenterArray to EndArray in ArcDirection.
        /// </summary>
        public void Arc(bool Relative)
        {
            Move(new uint[] { ArcDirection == 0 ? PATH_ARC_CW : PATH_ARC_CCW }, new bool[] { Relative }, new double[][] { EndArray }, new double[][] { CenterArray });
        }

        /// <summary>
        /// Runs the path in a path file (what PathEditorCE writes), one segment a line:
        /// "Line Rel|Abs end1 end2 ..." or "Arc Rel|Abs centreX centreY endX endY CW|CCW"; words
        /// and numbers are separated by spaces or commas, and empty lines and lines starting
        /// with ';' are skipped. errCode is the card's answer, or InvalidPath when the file
        /// can't be read; nothing moves then.
        /// </summary>
        public void PathMove(string FileName, ref uint errCode)
        {
            List<uint> cmds = new List<uint>();
            List<bool> relative = new List<bool>();
            List<double[]> ends = new List<double[]>(), centres = new List<double[]>();
            try
            {
                foreach (string text in File.ReadAllLines(FileName))
                {
                    string[] word = text.ToUpperInvariant().Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (word.Length == 0 || word[0].StartsWith(";"))
                        continue;
                    bool arc = word[0] == "ARC";
                    if ((!arc && word[0] != "LINE") || (word[1] != "REL" && word[1] != "ABS") || (arc && (word.Length != 7 || (word[6] != "CW" && word[6] != "CCW"))))
                        throw new FormatException();
                    double[] values = new double[word.Length - (arc ? 3 : 2)];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = double.Parse(word[i + 2], CultureInfo.InvariantCulture);
                    cmds.Add(!arc ? PATH_LINE : word[6] == "CW" ? PATH_ARC_CW : PATH_ARC_CCW);
                    relative.Add(word[1] == "REL");
                    ends.Add(arc ? new double[] { values[2], values[3] } : values);
                    centres.Add(arc ? new double[] { values[0], values[1] } : null);
                }
            }
            catch (Exception)
            {
                errCode = (uint)ErrorCode.InvalidPath;
                ADM_SUCCESS(errCode);
                return;
            }
            errCode = Move(cmds.ToArray(), relative.ToArray(), ends.ToArray(), centres.ToArray());
        }

        // Writes the profile to the card's group, adds the segments to its path buffer and starts
        // them; the first refusal is reported and returned.
        private uint Move(uint[] Cmds, bool[] Relative, double[][] Ends, double[][] Centres)
        {
            uint length = (uint)Marshal.SizeOf(typeof(double));
            double[] profile = { GpVelLow, GpVelHigh, GpAcc, GpDec, GpJerk };
            for (uint i = 0; i < profile.Length; i++)
            {
                // The group takes the axis profile IDs: 401 VelLow, 402 VelHigh, 403 Acc, 404 Dec,
                // 405 Jerk.
                Motion.mAcm_SetProperty(m_GroupHandle, 401 + i, ref profile[i], length);
            }
            uint ret = 0;
            for (int i = 0; i < Cmds.Length && ret == 0; i++)
            {
                ret = Motion.mAcm_GpAddPath(m_GroupHandle, Cmds[i], Relative[i] ? 1u : 0u, Ends[i], Centres[i]);
            }
            if (ret == 0)
            {
                ret = Motion.mAcm_GpMovePath(m_GroupHandle);
            }
            ADM_SUCCESS(ret);
            return ret;
        }

        /// <summary>
        /// Common error detection, shown as CAxisObject shows it.
        /// </summary>
        private bool ADM_SUCCESS(uint ret)
        {
            if (ret == 0)
            {
                return true;
            }
            MessageBox.Show("Error Code[0x" + Convert.ToString((long)ret, 16) + "]:" + (ErrorCode)ret, "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            return false;
        }
    }
}
