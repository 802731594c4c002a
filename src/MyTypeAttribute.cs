/*
 * Defines an attribute that stores one int, set by its constructor and readable through Pet.
 */
using System;

public class MyTypeAttribute : System.Attribute
{
    protected int m_thePet;

    public MyTypeAttribute(int pet)
    {
        m_thePet = pet;
    }

    public int Pet
    {
        get { return m_thePet; }
        set { m_thePet = value; }
    }
}
