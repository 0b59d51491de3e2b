/*
 * Holds one application's row of a two-column activity table: the name, and its value as display
 * text that the collection parses for sorting.
 */
namespace Common.Data
{
    public class StatisticsActivityReport
    {
        private string _applicationName;
        public string ApplicationName
        {
            set { _applicationName = value; }
            get { return _applicationName; }
        }

        private string _value;
        public string Value
        {
            set { _value = value; }
            get { return _value; }
        }
    }
}
