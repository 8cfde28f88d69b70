/*
 * Carries one quote. The code shown uses c as its price, v as its volume and qt as an OLE
 * Automation date key, and rendering fills avg.
 */
namespace TorlaNia
{
    public class DataPakcet
    {
        public double c { get; set; }

        public string kt { get; set; }

        public double  h { get; set; }

        public double l { get; set; }

        public double o { get; set; }

        public double qt { get; set; }

        public double v { get; set; }

        //增加均价
        public double avg { get; set; }
        //新加Tip属性
        public double tip { get; set; }
    }

   

}
