/*
 * Numbers each quote period from one minute to one year, with values rising as the period
 * lengthens.
 */
namespace TorlaNia
{
   public enum enKQuoteType : int
   {
      MINUTE1 = 1,
      MINUTE3 = 2,
      MINUTE5 = 3,
      MINUTE15 = 4,
      MINUTE30 = 5,
      HOUR1 = 6,
      HOUR2 = 7,
      HOUR3 = 8,
      HOUR4 = 9,
      DAY1 = 10, // 0x0000000A
      WEEK1 = 11, // 0x0000000B
      MONTH1 = 12, // 0x0000000C
      YEAR1 = 13, // 0x0000000D
   }
}
