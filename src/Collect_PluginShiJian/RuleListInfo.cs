/*
 * Holds one row of a time-based charging rule: a sequence number, a name, start and end times, a
 * cap amount, an hour unit, an amount per unit and a saved cap amount. Each property only reads or
 * writes its private backing field. Nothing is validated or converted, and no property depends on
 * another.
 */
namespace Collect_PluginShiJian
{
  public  class RuleListInfo
    {
        private int _rowsSno;
      /// <summary>
      /// 序号
      /// </summary>
        public int RowsSno
        {
            get { return _rowsSno; }
            set { _rowsSno = value; }
        }

        private string _rowName;
          /// <summary>
        /// 名称
      /// </summary>
        public string RowName
        {
            get { return _rowName; }
            set { _rowName = value; }
        }

        /// <summary>
        /// Start and end times are kept as unparsed text, so no format check happens when they are
        /// set.
        /// </summary>
        private string _startTime;
          /// <summary>
        /// 开始时间
      /// </summary>
        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private string _endTime;
          /// <summary>
        /// 结束时间
      /// </summary>
        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// The decimal amounts default to 0 until set, and negative values are accepted.
        /// </summary>
        private decimal _mostMoney;
          /// <summary>
          /// 封顶金额
      /// </summary>
        public decimal MostMoney
        {
            get { return _mostMoney; }
            set { _mostMoney = value; }
        }

        private decimal _everyHour;
          /// <summary>
          /// 按多少小时
      /// </summary>
        public decimal EveryHour
        {
            get { return _everyHour; }
            set { _everyHour = value; }
        }

        private decimal _money;
          /// <summary>
        /// 按多少金额	
      /// </summary>
        public decimal Money
        {
            get { return _money; }
            set { _money = value; }
        }
        private decimal saveMoney;
          /// <summary>
          /// 保存封顶金额	
          /// </summary>
        public decimal SaveMoney
        {
            get { return saveMoney; }
            set { saveMoney = value; }
        }
           
    }
}
