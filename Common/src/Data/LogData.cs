/*
 * Keeps the figures read from one log: application names and their hit counts in two parallel
 * lists matched by index, plus totals, start and end times and the log file name. LogApp pairs one
 * name with one count. Both sort methods reorder the two lists together so that index i still
 * pairs a name with its count. Both leave the fields pointing at new lists.
 */
using System;
using System.Collections; 

namespace Common.Data
{
    public struct LogApp
    {
        private string _name;
        private int _hits;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int Hits
        {
            get { return _hits; }
            set { _hits = value; }
        }
    }

    public struct LogData
    {
        /// <summary>
        /// Index i of arrAppHits holds the hit count of the name at index i of arrApplications, and
        /// both sorts depend on this.
        /// </summary>
        public ArrayList arrApplications,
                         arrAppHits;
        public int nTotalHits;
        public float nTotalTime;
        public string strStartTime,
                      strEndTime,
                      strLogFileName;

        /// <summary>
        /// The lists are stored by reference; the sort methods below replace them with sorted copies
        /// and leave the caller's lists as they are.
        /// </summary>
        public LogData(ArrayList arrApp, ArrayList arrAppHits, int totalHits, float totalTime, string startTime,
                       string endTime, string strLogFileName)
        {
            arrApplications = arrApp;
            this.arrAppHits = arrAppHits;
            nTotalHits      = totalHits;
            nTotalTime      = totalTime;
            strEndTime      = endTime;
            strStartTime    = startTime;
            this.strLogFileName = strLogFileName;
        }

        public void SortByApplicationName(bool reverse)
        {
            // Sorting a clone keeps the old order in arrApplications, which the loop reads to find
            // each name's old index. For example, apps [b, a] with hits [5, 3] sort to [a, b], and
            // the hits become [3, 5].
            ArrayList arrSortedApps = (ArrayList)arrApplications.Clone();

            ArrayList arrForHits = new ArrayList();
            arrSortedApps.Sort();
            foreach (String str in arrSortedApps)
            {
                arrForHits.Add(arrAppHits[arrApplications.IndexOf(str)]);
            }
            arrApplications = arrSortedApps;
            arrAppHits = arrForHits;
        }

        /// <summary>
        /// Orders boxed int hit counts ascending; any element that is not an int throws
        /// InvalidCastException at the cast.
        /// </summary>
        private class HitsComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                return ((int)x).CompareTo((int)y);
            }
        } 

        public void SortByHits(bool reverse)
        {
            ArrayList arrForHits = new ArrayList();
            ArrayList arrHits = (ArrayList)arrAppHits.Clone();
            arrApplications = (ArrayList)arrApplications.Clone();
            arrAppHits = (ArrayList)arrAppHits.Clone();
            if (reverse)
            {
                arrHits.Sort(new HitsComparer());
                arrHits.Reverse();
            }
            else
            {
                arrHits.Sort(new HitsComparer());
            }
  
            // Each count, taken in sorted order, claims the first remaining app with that count.
            // For example, apps [a, b, c] with hits [2, 5, 2] give apps [a, c, b] and hits [2, 2,
            // 5].
            foreach (int i in arrHits)
            {
                int j = arrAppHits.IndexOf(i);
                arrForHits.Add(arrApplications[j]);
                // Removing the matched pair stops a second equal count from finding the same index
                // again. This empties the copies of the lists, which are then replaced below.
                arrApplications.RemoveAt(j);
                arrAppHits.RemoveAt(j);
            }

            arrApplications = arrForHits;
            arrAppHits = arrHits;            
        }
    }
}
