/*
 * Base for a timed task: it stores an id, an interval and the next tick, and leaves the delegate
 * and how DoAction runs it to subclasses such as TimeTask.
 */
using System;

public abstract class AbstractTimeTask
{
    private uint m_uiTimeId;
    private int m_iInterval;
    private ulong m_ulNextTick;

    public uint TimeId
    {
        get { return m_uiTimeId; }
        set { m_uiTimeId = value; }
    }

    public int Interval
    {
        get { return m_iInterval; }
        set { m_iInterval = value; }
    }

    public ulong NextTick
    {
        get { return m_ulNextTick; }
        set { m_ulNextTick = value; }
    }

    public abstract Action Action { get; set; }

    public abstract void DoAction();
}
