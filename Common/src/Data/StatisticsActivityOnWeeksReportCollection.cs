/*
 * Sorts a list of week report rows by application name or by one of the five week columns. Sort
 * chooses the comparer for the requested field, sorts in place in ascending order, and reverses
 * the list when descending order is wanted. Each week comparer reads its column as a float when
 * the first row's text has no colon, and otherwise as hours:minutes converted to total minutes.
 * Elements must be StatisticsActivityOnWeeksReport rows for the casts to succeed.
 */
using System;
using System.Collections;

namespace Common.Data
{
    public class StatisticsActivityOnWeeksReportCollection : ArrayList
	{
        /// <summary>
        /// There is one entry per sortable column, and Sort maps each entry to its comparer. A
        /// value with no case leaves the list in its current order before any reverse.
        /// </summary>
        public enum ActivityOnWeeksReportFields
		{
            ApplicationName,
            ValueWeek1,
            ValueWeek2,
            ValueWeek3,
            ValueWeek4,
            ValueWeek5
		}

        /// <summary>
        /// The sort is not stable, so rows with equal keys keep no set order, and the descending
        /// case reverses those ties as well.
        /// </summary>
        public void Sort(ActivityOnWeeksReportFields sortField, bool isAscending)
		{
			switch(sortField)
			{
                case ActivityOnWeeksReportFields.ApplicationName:
					base.Sort(new ApplicationNameComparer());
					break;

                case ActivityOnWeeksReportFields.ValueWeek1:
					base.Sort(new ValueWeek1Comparer());
					break;

                case ActivityOnWeeksReportFields.ValueWeek2:
                    base.Sort(new ValueWeek2Comparer());
                    break;

                case ActivityOnWeeksReportFields.ValueWeek3:
                    base.Sort(new ValueWeek3Comparer());
                    break;

                case ActivityOnWeeksReportFields.ValueWeek4:
                    base.Sort(new ValueWeek4Comparer());
                    break;

                case ActivityOnWeeksReportFields.ValueWeek5:
                    base.Sort(new ValueWeek5Comparer());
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
			/// Names are compared in the current culture; a null name in the first row throws
			/// NullReferenceException.
			/// </summary>
			public int Compare(Object x, Object y)
			{
                StatisticsActivityOnWeeksReport user1 = (StatisticsActivityOnWeeksReport)x;
                StatisticsActivityOnWeeksReport user2 = (StatisticsActivityOnWeeksReport)y;

				return user1.ApplicationName.CompareTo(user2.ApplicationName);
			}
		}
		//private: comaparer for table field"Value"
		private class ValueMonComparer: IComparer
		{
			public int Compare(Object x, Object y)
			{
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

				if (user1.ValueMon.IndexOf(":") < 0)
                    return float.Parse(user1.ValueMon).CompareTo(float.Parse(user2.ValueMon));
                int x_value = int.Parse(user1.ValueMon.Split(':')[0]) * 60 + int.Parse(user1.ValueMon.Split(':')[1]);
                int y_value = int.Parse(user2.ValueMon.Split(':')[0]) * 60 + int.Parse(user2.ValueMon.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
		private class ValueWeek1Comparer: IComparer
		{
			public int Compare(Object x, Object y)
			{
                StatisticsActivityOnWeeksReport user1 = (StatisticsActivityOnWeeksReport)x;
                StatisticsActivityOnWeeksReport user2 = (StatisticsActivityOnWeeksReport)y;

				// The first row's text picks the branch for both rows, so a column must not mix
				// "5" and "0:30" forms, or float.Parse or the [1] index throws.
				if (user1.ValueWeek1.IndexOf(":") < 0)
                    return float.Parse(user1.ValueWeek1).CompareTo(float.Parse(user2.ValueWeek1));
                // For example, "3:20" gives 3 * 60 + 20 = 200 minutes and "12:00" gives 720, so
                // "3:20" sorts first even though it comes later as text.
                int x_value = int.Parse(user1.ValueWeek1.Split(':')[0]) * 60 + int.Parse(user1.ValueWeek1.Split(':')[1]);
                int y_value = int.Parse(user2.ValueWeek1.Split(':')[0]) * 60 + int.Parse(user2.ValueWeek1.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueWeek2Comparer : IComparer
        {
            /// <summary>
            /// Uses the same rule as ValueWeek1Comparer, applied to ValueWeek2: "9" and "10"
            /// compare as floats, so 9 comes before 10.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnWeeksReport user1 = (StatisticsActivityOnWeeksReport)x;
                StatisticsActivityOnWeeksReport user2 = (StatisticsActivityOnWeeksReport)y;

                if (user1.ValueWeek2.IndexOf(":") < 0)
                    return float.Parse(user1.ValueWeek2).CompareTo(float.Parse(user2.ValueWeek2));
                int x_value = int.Parse(user1.ValueWeek2.Split(':')[0]) * 60 + int.Parse(user1.ValueWeek2.Split(':')[1]);
                int y_value = int.Parse(user2.ValueWeek2.Split(':')[0]) * 60 + int.Parse(user2.ValueWeek2.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueWeek3Comparer : IComparer
        {
            /// <summary>
            /// Same comparison on ValueWeek3. The hours part is not limited to 0 through 23, so
            /// "30:00" is 1800 minutes.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnWeeksReport user1 = (StatisticsActivityOnWeeksReport)x;
                StatisticsActivityOnWeeksReport user2 = (StatisticsActivityOnWeeksReport)y;

                if (user1.ValueWeek3.IndexOf(":") < 0)
                    return float.Parse(user1.ValueWeek3).CompareTo(float.Parse(user2.ValueWeek3));
                int x_value = int.Parse(user1.ValueWeek3.Split(':')[0]) * 60 + int.Parse(user1.ValueWeek3.Split(':')[1]);
                int y_value = int.Parse(user2.ValueWeek3.Split(':')[0]) * 60 + int.Parse(user2.ValueWeek3.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueWeek4Comparer : IComparer
        {
            /// <summary>
            /// Same comparison on ValueWeek4; float.Parse and int.Parse read the text in the
            /// current culture.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnWeeksReport user1 = (StatisticsActivityOnWeeksReport)x;
                StatisticsActivityOnWeeksReport user2 = (StatisticsActivityOnWeeksReport)y;

                if (user1.ValueWeek4.IndexOf(":") < 0)
                    return float.Parse(user1.ValueWeek4).CompareTo(float.Parse(user2.ValueWeek4));
                int x_value = int.Parse(user1.ValueWeek4.Split(':')[0]) * 60 + int.Parse(user1.ValueWeek4.Split(':')[1]);
                int y_value = int.Parse(user2.ValueWeek4.Split(':')[0]) * 60 + int.Parse(user2.ValueWeek4.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueWeek5Comparer : IComparer
        {
            /// <summary>
            /// Same comparison on ValueWeek5, the last week column the enum names.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnWeeksReport user1 = (StatisticsActivityOnWeeksReport)x;
                StatisticsActivityOnWeeksReport user2 = (StatisticsActivityOnWeeksReport)y;

                if (user1.ValueWeek5.IndexOf(":") < 0)
                    return float.Parse(user1.ValueWeek5).CompareTo(float.Parse(user2.ValueWeek5));
                int x_value = int.Parse(user1.ValueWeek5.Split(':')[0]) * 60 + int.Parse(user1.ValueWeek5.Split(':')[1]);
                int y_value = int.Parse(user2.ValueWeek5.Split(':')[0]) * 60 + int.Parse(user2.ValueWeek5.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
    }
}
