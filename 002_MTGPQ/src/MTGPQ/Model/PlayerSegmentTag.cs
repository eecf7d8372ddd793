/*
 * Wraps player segment tag data, parsing its start and expiry dates once whenever data is set, and
 * also defines a serializable integer point with value equality.
 */
using System;
using System.Diagnostics;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Model
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class PlayerSegmentTag
    {
        private PlayerSegmentTagData m_pData;
        private DateTime m_stStartAt;
        private DateTime m_stExpireAt;

        public PlayerSegmentTag(PlayerSegmentTagData pData)
        {
            SetData(pData);
        }

        /// <summary>
        /// Calling SetData again replaces the data and re-parses both dates, so the dates always
        /// match the current data.
        /// </summary>
        public void SetData(PlayerSegmentTagData pData)
        {
            m_pData = pData;

            m_stStartAt = NetworkSerializationUtilities.DeserializeDateValue(pData.Start_at);
            m_stExpireAt = NetworkSerializationUtilities.DeserializeDateValue(pData.Expire_at);
        }

        public DateTime GetStartAt()
        {
            return m_stStartAt;
        }

        public DateTime GetExpireAt()
        {
            return m_stExpireAt;
        }

        public bool HasExpireDate()
        {
            // Returns true for every tag, whatever the data holds.
            return true;
        }

        public string GetSegment()
        {
            return m_pData.Segment;
        }

        /// <summary>
        /// The debugger shows this string in place of the object, as set by the DebuggerDisplay
        /// attribute.
        /// </summary>
        public string DebuggerDisplay
        {
            get { return string.Format("{0}", GetSegment()); }
        }
    }

    [Serializable]
    public class Point
    {
        /// <summary>
        /// Leaves both coordinates at 0.
        /// </summary>
        public Point()
        {
        }

        public Point(int x, int y)
        {
            _x = x;
            _y = y;
        }

        public int X {
            get{ return _x; }
        }
        public int Y {
            get{ return _y; }
        }

        /// <summary>
        /// The private fields carry SerializeField so Unity stores them, while X and Y stay
        /// read-only.
        /// </summary>
        [SerializeField]
        private int _x;
        [SerializeField]
        private int _y;

        public override bool Equals(object obj)
        {
            Point other = obj as Point;
            // A null argument or a non-Point object compares unequal.
            if (other == null)
            {
                return false;
            }
            return this.X == other.X && this.Y == other.Y;
        }

        public override int GetHashCode()
        {
            // Equal points always hash alike; for example, (2, 3) gives 794 ^ 3 = 793.
            return (X * 397) ^ Y;
        }
    }
}
