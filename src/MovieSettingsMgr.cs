using System;

/// <summary>
/// Holds one pair of colour tables for SetPreLut or SetPostLut.
/// </summary>
public class CC3D_LUT_cxn
{
   public byte[] red;
   public UInt16[,] greenblue;
}

public class CC3D_LUT_cxpg5
{
   public byte[] red;
   public UInt16[,] greenblue;
}

public class CC3D_LUT_cxs
{
   public byte[] red;
   public UInt16[,] greenblue;
}
