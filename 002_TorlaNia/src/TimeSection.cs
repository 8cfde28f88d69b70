/*
 * Models the trading day as an ordered list of sessions. It maps times onto a single axis that
 * leaves out the gaps between sessions. ValidateTimeInTimeSection turns a time into the number of
 * session seconds since the first session opened. CalculateDateTime turns a position along a
 * length back into a time. Both add up section lengths by index, so the sections must be in time
 * order; ValidateTimeSections checks that order.
 */
using System;
using System.Collections.Generic;

namespace  TorlaNia
{
    /// <summary>
    /// 一个时段
    /// </summary>
    public class TimeSection
    {
      /// <summary>
      /// The defaults put the start after the end, so an unset section fails the start-before-end
      /// check in ValidateTimeSections.
      /// </summary>
      private  DateTime _StartTime=DateTime.MaxValue;
      private  DateTime _EndTime=DateTime.MinValue;
      /// <summary>
      /// 开始时间
      /// </summary>
      public DateTime StartTime
      {
          get { return _StartTime; }
          set { _StartTime = value; }
      }
      /// <summary>
      /// 结束时间
      /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
    }

    /// <summary>
    /// 所有时段
    /// </summary>
    public class TimeSections:List <TimeSection>
    {
        /// <summary>
        /// input1 is a position and input2 the total length it is measured against. The code finds
        /// the first section whose cumulative scaled end exceeds input1 and interpolates within it.
        /// For example, with 09:30–11:30 and 13:00–15:00 and input2 = 400, input1 = 300 gives 13:00
        /// + 100 * 7200 / 200 seconds = 14:00. caltime stays MinValue when input1 is not below
        /// input2.
        /// </summary>
        public bool CalculateDateTime(decimal input1, decimal input2, out DateTime caltime)
        {
            bool b = false;
            caltime=DateTime.MinValue;
            //获取时段的总长度
            double alltimespan=GetTotalSecondTimeSpan();
            double current = 0;
            double last = 0;
            for (int i = 0; i < Count; i++)
            {
                current += GetSecondTimeSpan(i);
                //根据总长度算出当前时段的百分比
                double total = current * (double)(double)input2 / alltimespan;
                //判断输入是是否在该时段内
                if (input1 < (decimal )total)
                {
                    //计算出上个时段的总百分比
                    double totallast = last * (double)(double)input2 / alltimespan;
                    //输入值做尺寸，开始时间加上时间间隔
                    caltime = this[i].StartTime.AddSeconds(((double)(double)input1 - totallast) * GetSecondTimeSpan(i) / (total - totallast));
                    
                    break;                
                }
                last=current;
            }
            return b;
        }
        /// <summary>
        /// 判断某个时间是否在时间段内
        /// </summary>
        public bool ValidateTimeInTimeSection(DateTime dt,out double secondInterval)
        {
            bool b = false;
            secondInterval = 0;
            for (int i = 0; i < Count; i++)
            {
                b = ValidateTimeInTimeSection(dt, i);
                if (b)
                {
                    // For example, with the sessions above, 13:30 gives 7200 + 1800 = 9000
                    // seconds. A time outside every section gives -1.
                    secondInterval = secondInterval + (dt - this[i].StartTime).TotalSeconds;
                    break;
                }
                secondInterval = secondInterval + GetSecondTimeSpan(i);
            }
            if (!b)
            {
                secondInterval = -1;
            }
            return b;
        }
        /// <summary>
        /// 判断某个时间是否在时间段内
        /// </summary>
        public bool ValidateTimeInTimeSection(DateTime dt,int index)
        {
           // Both ends are inclusive, and the comparison is made on OADate doubles.
           return dt.ToOADate()>=this[index].StartTime.ToOADate()& dt.ToOADate()<=this[index].EndTime.ToOADate();
       }
        /// <summary>
        /// 某个时段的秒数
        /// </summary>
        public double GetSecondTimeSpan(int index)
        {
          return (this[index].EndTime - this[index].StartTime).TotalSeconds;
        }
        public bool ValidateTimeSections()
        {
            TimeSection previous=null;
             for (int i = 0; i < Count; i++)
             {
                 if (this[i].StartTime>=this[i].EndTime)
                 {
                     return false;
                 }
                 //保证前一个时段的结束时间 小于 后一个时段的开始时间
                 if (previous!=null&&previous.EndTime>this[i].StartTime)
                 {
                     return false;
                 }
                 previous=this[i];
             }
            return true;
        }
        public double GetTotalSecondTimeSpan()
        {
            double total = 0;
            for (int i = 0; i < Count; i++)
            {

                TimeSpan span = this[i].EndTime - this[i].StartTime;
                total += span.TotalSeconds; 
            }
            return total;
        }


    }
}
