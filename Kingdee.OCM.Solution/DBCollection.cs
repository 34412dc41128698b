/*
 * Stores DBInfo items in a serializable CollectionBase list and casts them back on indexed reads.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Kingdee.OCM.Solution
{
    [Serializable]
    public class DBCollection : CollectionBase
    {
        public DBInfo this[int index]
        {
            get
            {
                return (DBInfo)List[index];
            }
        }

        /// <summary>
        /// Going through List runs validation that rejects null; returns the zero-based index of
        /// the new item.
        /// </summary>
        public int Add(DBInfo db)
        {
            return List.Add(db);
        }

        public void Remove(DBInfo db)
        {
            List.Remove(db);
        }
    }
}
