/*
 * Sorts a list of StatisticsActivityReport rows by name or by value, in ascending order in place,
 * then reversed when descending order is asked for.
 */
using System;
using System.Collections;

namespace Common.Data
{
	public class StatisticsActivityReportCollection : ArrayList
	{
        //Enum for different fields represented in "StatisticsActivityReport"
        public enum ActivityReportFields
		{
            ApplicationName,
            Value
		}

		public void Sort(ActivityReportFields sortField, bool isAscending)
		{
			switch(sortField)
			{
                case ActivityReportFields.ApplicationName:
					base.Sort(new ApplicationNameComparer());
					break;

                case ActivityReportFields.Value:
					base.Sort(new ValueComparer());
					break;
			}

			if(!isAscending)
			{
				base.Reverse();
			}
		}

		//private: comaparer for table field"Application Name"
		private class ApplicationNameComparer: IComparer
		{
			/// <summary>
			/// Names are compared in the current culture; a null name in the first row throws.
			/// </summary>
			public int Compare(Object x, Object y)
			{
                StatisticsActivityReport user1 = (StatisticsActivityReport)x;
                StatisticsActivityReport user2 = (StatisticsActivityReport)y;

				return user1.ApplicationName.CompareTo(user2.ApplicationName);
			}
		}
		//private: comaparer for table field"Value"
		private class ValueComparer: IComparer
		{
			public int Compare(Object x, Object y)
			{
                StatisticsActivityReport user1 = (StatisticsActivityReport)x;
                StatisticsActivityReport user2 = (StatisticsActivityReport)y;

				// Text without a colon compares as a float, so "45" against "60" compares 45 with
				// 60. Otherwise the text compares as total minutes, so "1:15" gives 75 and "0:50"
				// gives 50. The first row's text decides the branch for both rows.
				if (user1.Value.IndexOf(":") < 0)
                    return float.Parse(user1.Value).CompareTo(float.Parse(user2.Value));
                int x_value = int.Parse(user1.Value.Split(':')[0]) * 60 + int.Parse(user1.Value.Split(':')[1]);
                int y_value = int.Parse(user2.Value.Split(':')[0]) * 60 + int.Parse(user2.Value.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
    }
}
