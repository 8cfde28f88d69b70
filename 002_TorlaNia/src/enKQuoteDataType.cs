namespace TorlaNia
{
   /// <summary>
   /// Zero is None, so an uninitialized field reads as None.
   /// </summary>
   public enum enKQuoteDataType : int
   {
      None = 0,
      Minutes = 77, // 0x0000004D
      Minutes_15 = 81, // 0x00000051
      Hours = 72, // 0x00000048
      Day = 100, // 0x00000064
      Month = 109, // 0x0000006D
      Year = 121, // 0x00000079
   }
}
