/*
 * Holds one application's row of a comparison table with a text value for each of two users; with
 * no constructor, all three fields start null.
 */
namespace Common.Data
{
    public class StatisticsCustomComparisonReport
    {
        private string _applicationName;
        private string _valueUser1;

        public string ApplicationName
        {
            set { _applicationName = value; }
            get { return _applicationName; }
        }
        public string ValueUser1
        {
            set { _valueUser1 = value; }
            get { return _valueUser1; }
        }

        private string _valueUser2;
        public string ValueUser2
        {
            set { _valueUser2 = value; }
            get { return _valueUser2; }
        }
    }
}
