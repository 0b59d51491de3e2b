/*
 * Holds one application's row of a five-week activity table, with each week's value as text. The
 * constructor sets every week to a zero in the format of the chosen YAxisValue: a bare number for
 * Percentage and hours:minutes for Hours. This matches what the weeks collection's comparers
 * parse.
 */
namespace Common.Data
{
    public class StatisticsActivityOnWeeksReport
    {
        private string _applicationName;
        private string _valueWeek1;

        public string ApplicationName
        {
            set { _applicationName = value; }
            get { return _applicationName; }
        }
        public string ValueWeek1
        {
            set { _valueWeek1 = value; }
            get { return _valueWeek1; }
        }

        /// <summary>
        /// Weeks 1 to 5 are separate text fields, and the collection has one comparer for each.
        /// </summary>
        private string _valueWeek2;
        public string ValueWeek2
        {
            set { _valueWeek2 = value; }
            get { return _valueWeek2; }
        }
        private string _valueWeek3;
        public string ValueWeek3
        {
            set { _valueWeek3 = value; }
            get { return _valueWeek3; }
        }
        private string _valueWeek4;
        public string ValueWeek4
        {
            set { _valueWeek4 = value; }
            get { return _valueWeek4; }
        }
        private string _valueWeek5;
        public string ValueWeek5
        {
            set { _valueWeek5 = value; }
            get { return _valueWeek5; }
        }
        public StatisticsActivityOnWeeksReport(YAxisValue yValue)
        {
            ApplicationName = "";

            // There is no default case, so another YAxisValue leaves all week values null, and
            // sorting on them then throws NullReferenceException.
            switch (yValue)
            {
                case YAxisValue.Percentage:
                    ValueWeek1 = "0";
                    ValueWeek2 = "0";
                    ValueWeek3 = "0";
                    ValueWeek4 = "0";
                    ValueWeek5 = "0";
                    break;
                case YAxisValue.Hours:
                    ValueWeek1 = "0:00";
                    ValueWeek2 = "0:00";
                    ValueWeek3 = "0:00";
                    ValueWeek4 = "0:00";
                    ValueWeek5 = "0:00";
                    break;
            }
        }
    }
}
