namespace LibX240
{
    /// <summary>
    /// Bits of the motion I/O word (mAcm_AxGetMotionIO) that FormLibX240 reads by name.
    /// </summary>
    public enum EnumMotionIO
    {
        MIO_SVON = 14,
    }

    /// <summary>
    /// The values of CAxisObject.m_moveMode; the default 1 is MODE_CONTINUE.
    /// </summary>
    public enum EnumMoveMode
    {
        MODE_PTP,
        MODE_CONTINUE,
        MODE_HOME,
    }

    /// <summary>
    /// Coordinates of a group move: a group has at most three axes, one line end each.
    /// </summary>
    public enum EnumAxID
    {
        NUMBER_OF_COORDINATE = 3,
    }

    /// <summary>
    /// Directions of a jog or homing (0 positive) and of an arc (0 clockwise).
    /// </summary>
    public enum EnumDir
    {
        DIR_POSTIVE = 0,
        DIR_NEGTIVE = 1,
        DIR_CW = 0,
        DIR_CCW = 1,
    }

    /// <summary>
    /// The states GetAxisState returns, in the card's order: HOMING to CONTINUOUS_MOVING are an
    /// axis moving on its own.
    /// </summary>
    public enum EnumAxisState
    {
        STA_AX_DISABLE,
        STA_AX_READY,
        STA_AX_STOPPING,
        STA_AX_ERROR_STOP,
        STA_AX_HOMING,
        STA_AX_DISCRETE_MOVING,
        STA_AX_CONTINUOUS_MOVING,
        STA_AX_SYNC_MOVING,
    }

    /// <summary>
    /// The states CGroupObject.GroupState returns: those of an axis, then a group move running
    /// and a member moving on its own.
    /// </summary>
    public enum EnumMotState
    {
        STA_Disable,
        STA_Ready,
        STA_Stopping,
        STA_Error_Stop,
        STA_GroupMotion,
        STA_AxisMotion,
    }
}
