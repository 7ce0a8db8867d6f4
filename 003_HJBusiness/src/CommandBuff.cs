/*
 * A first-in, first-out buffer of arbitrary objects backed by an ArrayList. In appends non-null
 * items and returns the new count, and Out removes and returns the oldest item. Both lock on the
 * instance, so concurrent pushes and pops do not interleave. Count and the indexer read without
 * taking that lock.
 */
using System;
using System.Collections;

namespace HJBusiness
{
    public class CommandBuff
    {
        ArrayList commArray;

        public int Count
        {
            get
            {
                return commArray.Count;
            }
        }

        public CommandBuff()
        {
            initVars();
        }

        public CommandBuff(Object commItem)
        {
            initVars();
            if (commItem != null)
                In(commItem);
        }

        // Initialize data
        private void initVars()
        {
            commArray = new ArrayList();
        }

        // push item into buffer
        public Int32 In(Object item)
        {
            lock (this)
            {
                if (item != null)
                {
                    commArray.Add(item);
                    // Returns the count after the add, so the first item pushed yields 1. A null
                    // item is not stored and gives -1.
                    return commArray.Count;
                }
            }
            return -1;
        }

        // pop item out buffer
        public Object Out()
        {
            lock (this)
            {
                if (commArray.Count > 0)
                {
                    object rValue = commArray[0];
                    // RemoveAt(0) shifts the remaining elements down, so index 0 always holds the
                    // oldest item still queued.
                    commArray.RemoveAt(0);
                    return rValue;
                }
            }
            return null;
        }

        public Object this[int index]
        {
            get
            {
                // An index at or past the end returns null instead of throwing. Index 0 is the
                // item Out would return next.
                if (commArray.Count > index)
                    return commArray[index];
                else
                    return null;
            }
        }
    }
}
