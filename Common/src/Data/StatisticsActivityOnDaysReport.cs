/*
 * Holds one application's row of a day-of-week activity table, with one text value per day, and
 * fills every day with a zero whose format depends on the chosen YAxisValue. The collection's
 * comparers parse these strings back into numbers, so the format set here must match what they
 * read: a bare number, or hours and minutes separated by a colon.
 */
namespace Common.Data
{
    //Repesent row of table "Application Activity On Days"
    public class StatisticsActivityOnDaysReport
    {
        private string _applicationName;
        /// <summary>
        /// Day values are kept as display text, not numbers, and sorting parses them each time two
        /// rows are compared.
        /// </summary>
        private string _valueMon;
        public string ApplicationName
        {
            set { _applicationName = value; }
            get { return _applicationName; }
        }
        public string ValueMon
        {
            set { _valueMon = value; }
            get { return _valueMon; }
        }

        private string _valueTue;
        public string ValueTue
        {
            set { _valueTue = value; }
            get { return _valueTue; }
        }

        private string _valueWen;
        public string ValueWen
        {
            set { _valueWen = value; }
            get { return _valueWen; }
        }

        private string _valueTh;
        public string ValueTh
        {
            set { _valueTh = value; }
            get { return _valueTh; }
        }

        private string _valueFri;
        public string ValueFri
        {
            set { _valueFri = value; }
            get { return _valueFri; }
        }

        private string _valueSat;
        public string ValueSat
        {
            set { _valueSat = value; }
            get { return _valueSat; }
        }

        private string _valueSun;
        public string ValueSun
        {
            set { _valueSun = value; }
            get { return _valueSun; }
        }


        public StatisticsActivityOnDaysReport(YAxisValue yValue)
        {
            ApplicationName = "";

            // The switch has no default, so any other YAxisValue leaves every day value null.
            switch(yValue)
		    {
                case YAxisValue.Percentage:
                    ValueMon = "0";
                    ValueTue = "0";
                    ValueWen = "0";
                    ValueTh = "0";
                    ValueFri = "0";
                    ValueSat = "0";
                    ValueSun = "0";
                    break;
                case YAxisValue.Hours:
                    // "0:00" splits at the colon into 0 hours and 00 minutes, the form the
                    // comparers' minutes branch expects.
                    ValueMon = "0:00";
                    ValueTue = "0:00";
                    ValueWen = "0:00";
                    ValueTh = "0:00";
                    ValueFri = "0:00";
                    ValueSat = "0:00";
                    ValueSun = "0:00";
                    break;
            }
        }
    }
}
