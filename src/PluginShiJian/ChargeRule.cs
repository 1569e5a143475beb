/*
 * Holds one charging period: its start and end times, an hour unit, the amount charged per unit, a
 * cap amount and a saved cap amount. The constructor is the only place the start and end text is
 * taken. It parses that text into DateTime values. After that, the public properties can change
 * the parsed values and amounts, but the stored text stays as first given.
 */
using System;
using ACS_Parking.Commons;
namespace PluginShiJian
{
    /// <summary>
    /// 收费规则
    /// </summary>
    class ChargeRule
    {  
        //开始时段
        private string sTimeStr;
        //结束时段
        private string eTimeStr;
        //开始时段（只计算时、分）
        private DateTime sTime;
        //结束时段（只计算时、分）
        private DateTime eTime;
        //x小时
        private decimal uHour;
        //y金额
        private decimal money;
        //上限处理金额
        private decimal mostmoney;
        private decimal savemostmoney;

        //开始时段（只计算时、分）
        public DateTime STime
        {
            get { return sTime; }
            set { sTime = value; }
        }

        //结束时段（只计算时、分）
        public DateTime ETime
        {
            get { return eTime; }
            set { eTime = value; }
        }

        //x小时
        public decimal UHour
        {
            get { return uHour; }
            set { uHour = value; }
        }

        //y金额
        public decimal Money
        {
            get { return money; }
            set { money = value; }
        }

        //上限处理金额
        public decimal MostMoney
        {
            get { return mostmoney; }
            set { mostmoney = value; }
        }

        public decimal SaveMostMoney
        {
            get { return savemostmoney; }
            set { savemostmoney = value; }
        }

       
        public ChargeRule(string sTimeStr, string eTimeStr, decimal uHour, decimal money, decimal mostmoney, decimal savemostmoney)
        {
            this.sTimeStr = sTimeStr;
            // Convert.ToDateTime throws FormatException on text it cannot parse, which stops
            // construction. Time-only text such as "08:00" gets today's date.
            this.sTime = Convert.ToDateTime(sTimeStr);

            this.eTimeStr = eTimeStr;
            // The end time is not compared with the start time. For "22:00" and "06:00", eTime
            // comes out earlier than sTime on the same date.
            this.eTime = Convert.ToDateTime(eTimeStr);

            this.uHour = uHour;
            this.money = money;
            this.mostmoney = mostmoney;

            this.savemostmoney = savemostmoney;
        }


    }
}
