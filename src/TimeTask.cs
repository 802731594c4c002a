/*
 * A concrete timed task that stores one Action and invokes it in DoAction, so Action must be set
 * before DoAction is called.
 */
using System;
using UnityEngine;

public class TimeTask : AbstractTimeTask
{
    private Action m_action;

    public TimeTask()
    {
        
    }

    public override Action Action
    {
        get { return m_action; }
        set { m_action = value; }
    }

    public override void DoAction()
    {
        m_action();
    }
}
