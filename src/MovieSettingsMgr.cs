using System;

/// <summary>
/// Holds one pair of colour tables for SetPreLut or SetPostLut.
/// </summary>
public class CC3D_LUT_cxn
{
   public byte[] red;
   public UInt16[,] greenblue;

   /// <summary>
   /// The N tables. The maker's tables are not part of this code: these leave each colour as it
   /// is, with green in the high byte and blue in the low byte of each greenblue entry.
   /// </summary>
   public CC3D_LUT_cxn()
   {
      red = new byte[256];
      greenblue = new UInt16[256, 256];
      for (int i = 0; i < 256; i++)
      {
         red[i] = (byte)i;
         for (int b = 0; b < 256; b++)
         {
            greenblue[i, b] = (UInt16)((i << 8) | b);
         }
      }
   }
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

   /// <summary>
   /// The H tables. The maker's tables are not part of this code: these are blank.
   /// </summary>
   public CC3D_LUT_cxs()
   {
      red = new byte[256];
      greenblue = new UInt16[256, 256];
   }
}
