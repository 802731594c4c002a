/*
 * A pair of 64-bit integer coordinates, set together by the constructor.
 */
using UnityEngine;

public struct POINT
{
    public long x;
    public long y;
    public POINT(long X,long Y)
    {
        x = X;
        y = Y;
    }
}
