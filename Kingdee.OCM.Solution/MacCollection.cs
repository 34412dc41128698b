/*
 * Keeps Macro items in a serializable CollectionBase list with a typed indexer, add and remove.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Kingdee.OCM.Solution
{
    [Serializable]
    public class MacCollection : CollectionBase
    {
        public Macro this[int index]
        {
            get
            {
                return (Macro)List[index];
            }
        }

        public int Add(Macro mac)
        {
            return List.Add(mac);
        }

        /// <summary>
        /// Removes only the first equal item; an item not in the list raises ArgumentException.
        /// </summary>
        public void Remove(Macro mac)
        {
            List.Remove(mac);
        }

    }
}
