/*
 * Sorts a list of day-of-week report rows by application name or by one day column. Sort picks the
 * private comparer for the requested field, sorts the list in place in ascending order, and
 * reverses it afterwards when descending order is wanted. The day comparers turn each text value
 * into a number before comparing. Text without a colon is read as a float, and text in
 * hours:minutes form becomes total minutes. Every element must be a
 * StatisticsActivityOnDaysReport, or the casts in the comparers throw.
 */
using System;
using System.Collections;

namespace Common.Data
{
	public class StatisticsActivityOnDaysReportCollection : ArrayList
	{
        public enum ActivityOnDaysReportFields
		{
            ApplicationName,
            ValueMon,
            ValueTue,
            ValueWen,
            ValueTh,
            ValueFri,
            ValueSat,
            ValueSun
		}

        /// <summary>
        /// ArrayList.Sort is not stable, so rows with equal keys may come out in any order. A field
        /// value outside the enum matches no case and leaves the order unchanged, though a false
        /// isAscending still reverses it.
        /// </summary>
        public void Sort(ActivityOnDaysReportFields sortField, bool isAscending)
		{
			switch(sortField)
			{
                case ActivityOnDaysReportFields.ApplicationName:
					base.Sort(new ApplicationNameComparer());
					break;

                case ActivityOnDaysReportFields.ValueMon:
					base.Sort(new ValueMonComparer());
					break;

                case ActivityOnDaysReportFields.ValueTue:
                    base.Sort(new ValueTueComparer());
                    break;

                case ActivityOnDaysReportFields.ValueWen:
                    base.Sort(new ValueWenComparer());
                    break;

                case ActivityOnDaysReportFields.ValueTh:
                    base.Sort(new ValueThComparer());
                    break;

                case ActivityOnDaysReportFields.ValueFri:
                    base.Sort(new ValueFriComparer());
                    break;

                case ActivityOnDaysReportFields.ValueSat:
                    base.Sort(new ValueSatComparer());
                    break;

                case ActivityOnDaysReportFields.ValueSun:
                    base.Sort(new ValueSunComparer());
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
			/// string.CompareTo compares using the current culture; a null name in the first row
			/// throws NullReferenceException.
			/// </summary>
			public int Compare(Object x, Object y)
			{
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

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

				// The first row alone decides the format, so both rows must share it. Comparing
				// "12.5" with "1:30" sends "1:30" to float.Parse, which throws FormatException.
				if (user1.ValueMon.IndexOf(":") < 0)
                    return float.Parse(user1.ValueMon).CompareTo(float.Parse(user2.ValueMon));
                // For example, "2:05" splits into "2" and "05", giving 2 * 60 + 5 = 125 minutes,
                // so it sorts after "1:59" at 119. If the second row has no colon, Split returns
                // one element and [1] throws IndexOutOfRangeException.
                int x_value = int.Parse(user1.ValueMon.Split(':')[0]) * 60 + int.Parse(user1.ValueMon.Split(':')[1]);
                int y_value = int.Parse(user2.ValueMon.Split(':')[0]) * 60 + int.Parse(user2.ValueMon.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueTueComparer : IComparer
        {
            /// <summary>
            /// Uses the same rule as ValueMonComparer, applied to ValueTue: colon-free text
            /// compares as a float, and "h:mm" text compares as total minutes.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

                if (user1.ValueTue.IndexOf(":") < 0)
                    return float.Parse(user1.ValueTue).CompareTo(float.Parse(user2.ValueTue));
                int x_value = int.Parse(user1.ValueTue.Split(':')[0]) * 60 + int.Parse(user1.ValueTue.Split(':')[1]);
                int y_value = int.Parse(user2.ValueTue.Split(':')[0]) * 60 + int.Parse(user2.ValueTue.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueWenComparer : IComparer
        {
            /// <summary>
            /// Applies the ValueMonComparer rule to ValueWen; the first row's text picks the float
            /// branch or the minutes branch for both rows.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

                if (user1.ValueWen.IndexOf(":") < 0)
                    return float.Parse(user1.ValueWen).CompareTo(float.Parse(user2.ValueWen));
                int x_value = int.Parse(user1.ValueWen.Split(':')[0]) * 60 + int.Parse(user1.ValueWen.Split(':')[1]);
                int y_value = int.Parse(user2.ValueWen.Split(':')[0]) * 60 + int.Parse(user2.ValueWen.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueThComparer : IComparer
        {
            /// <summary>
            /// Same comparison on ValueTh: "0:45" becomes 45 minutes and sorts before "1:00" at 60.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

                if (user1.ValueTh.IndexOf(":") < 0)
                    return float.Parse(user1.ValueTh).CompareTo(float.Parse(user2.ValueTh));
                int x_value = int.Parse(user1.ValueTh.Split(':')[0]) * 60 + int.Parse(user1.ValueTh.Split(':')[1]);
                int y_value = int.Parse(user2.ValueTh.Split(':')[0]) * 60 + int.Parse(user2.ValueTh.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueFriComparer : IComparer
        {
            /// <summary>
            /// Same comparison on ValueFri. Percentage text such as "7.5" and "10" compares as
            /// floats, so 7.5 comes before 10; compared as text, "10" would come first.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

                if (user1.ValueFri.IndexOf(":") < 0)
                    return float.Parse(user1.ValueFri).CompareTo(float.Parse(user2.ValueFri));
                int x_value = int.Parse(user1.ValueFri.Split(':')[0]) * 60 + int.Parse(user1.ValueFri.Split(':')[1]);
                int y_value = int.Parse(user2.ValueFri.Split(':')[0]) * 60 + int.Parse(user2.ValueFri.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueSatComparer : IComparer
        {
            /// <summary>
            /// Same comparison on ValueSat, and both rows must again hold the same format.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

                if (user1.ValueSat.IndexOf(":") < 0)
                    return float.Parse(user1.ValueSat).CompareTo(float.Parse(user2.ValueSat));
                int x_value = int.Parse(user1.ValueSat.Split(':')[0]) * 60 + int.Parse(user1.ValueSat.Split(':')[1]);
                int y_value = int.Parse(user2.ValueSat.Split(':')[0]) * 60 + int.Parse(user2.ValueSat.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
		//private: comaparer for table field"Value"
        private class ValueSunComparer : IComparer
        {
            /// <summary>
            /// Same comparison on ValueSun. Minutes may exceed 59, so "1:75" counts as 135 and
            /// sorts after "2:10" at 130.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                StatisticsActivityOnDaysReport user1 = (StatisticsActivityOnDaysReport)x;
                StatisticsActivityOnDaysReport user2 = (StatisticsActivityOnDaysReport)y;

                if (user1.ValueSun.IndexOf(":") < 0)
                    return float.Parse(user1.ValueSun).CompareTo(float.Parse(user2.ValueSun));
                int x_value = int.Parse(user1.ValueSun.Split(':')[0]) * 60 + int.Parse(user1.ValueSun.Split(':')[1]);
                int y_value = int.Parse(user2.ValueSun.Split(':')[0]) * 60 + int.Parse(user2.ValueSun.Split(':')[1]);
                return x_value.CompareTo(y_value);
            }
        }
    }
}
