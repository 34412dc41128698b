/*
 * Keeps Variable items in a serializable CollectionBase list and can also return a typed array
 * snapshot of them.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Kingdee.OCM.Solution
{
    [Serializable]
    public class VarCollection : CollectionBase
    {

        public Variable this[int index]
        {
            get
            {
                return (Variable)this.List[index];
            }
        }

        public int Add(Variable var)
        {
            return List.Add(var);
        }

        public void Remove(Variable var)
        {
            List.Remove(var);
        }

        /// <summary>
        /// Copies the inner list, in insertion order, into a new Variable array, so later adds or
        /// removals leave the returned array unchanged.
        /// </summary>
        public Variable[] ToArray()
        {
            return (Variable[])this.InnerList.ToArray(typeof(Variable));
        }
    }
}
