using System;

[Serializable]
public struct IntMinMax
{
    public int min;
    public int max;
}
