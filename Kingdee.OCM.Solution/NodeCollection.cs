/*
 * Holds Node items in a serializable CollectionBase list and reads each entry back by cast.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Kingdee.OCM.Solution
{
    [Serializable]
    public class NodeCollection : CollectionBase
    {
        /// <summary>
        /// An index below zero or at least Count throws ArgumentOutOfRangeException.
        /// </summary>
        public Node this[int index]
        {
            get
            {
                return (Node)List[index];
            }
        }

        public int Add(Node node)
        {
            return List.Add(node);
        }

        public void Remove(Node node)
        {
            List.Remove(node);
        }
    }
}
