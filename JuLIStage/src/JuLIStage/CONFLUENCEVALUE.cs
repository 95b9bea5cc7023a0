/*
 * Stores confluence results for one well and point, with -1 marking unset indices and four integer
 * lists that ValueClear empties together while resetting nValue.
 */
using System.Collections.Generic;

namespace JuLIStage
{
    public class CONFLUENCEVALUE
    {
        public int WellIndex = -1;
        public int PointIndex = -1;
        public int  ConfluenceRange = 0;
        public int  ConfluenceBase;
        public int ConfluenceFLevel;

        /// <summary>
        /// The constructor creates all four lists and ValueClear only empties them, so any
        /// reference held to one of the lists stays valid.
        /// </summary>
        public List<int>[] Values = new List<int>[4];

        public int nValue = 0;
        public int WoundHealingPoint = -1;

        public CONFLUENCEVALUE()
        {
            this.Values[0] = new List<int>();
            this.Values[1] = new List<int>();
            this.Values[2] = new List<int>();
            this.Values[3] = new List<int>();
            this.nValue = 0;
        }

        public void ValueClear()
        {
            this.Values[0].Clear();
            this.Values[1].Clear();
            this.Values[2].Clear();
            this.Values[3].Clear();
            this.nValue = 0;
        }
    }
}
