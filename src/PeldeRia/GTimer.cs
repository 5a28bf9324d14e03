/*
 * Keeps a flat list of pending calls, each with an absolute due time taken from Time.time. Update
 * repeatedly picks the earliest due entry, removes it and runs it, so calls fire in due-time
 * order. A call scheduled for zero seconds from inside a callback fires in the same Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PeldeRia
{
    /// <summary>
    /// One-shot delayed calls, fired by BELRODEXMainService's Update once their time has come.
    /// </summary>
    public static class GTimer
    {
        private class Entry
        {
            public float mTime;
            public Action<object> mAction;
            public object mArg;
        }

        private static List<Entry> mEntries = new List<Entry>();

        public static void In(float varSeconds, Action varAction)
        {
            In(varSeconds, delegate(object varArg) { varAction(); }, null);
        }

        public static void In(float varSeconds, Action<object> varAction, object varArg)
        {
            Entry tempEntry = new Entry();
            // Stores an absolute time, so a zero or negative delay is due on the next Update.
            tempEntry.mTime = Time.time + varSeconds;
            tempEntry.mAction = varAction;
            tempEntry.mArg = varArg;
            mEntries.Add(tempEntry);
        }

        public static void Update()
        {
            while (true)
            {
                Entry tempDue = null;
                for (int i = 0; i < mEntries.Count; i++)
                {
                    // Picks the smallest due time; because the comparison is strict, the first of
                    // several tied entries in the list wins.
                    if (mEntries[i].mTime <= Time.time && (tempDue == null || mEntries[i].mTime < tempDue.mTime))
                    {
                        tempDue = mEntries[i];
                    }
                }
                if (tempDue == null)
                {
                    return;
                }
                // Removed before running, so the rescan cannot find it again and a callback that
                // throws is not retried.
                mEntries.Remove(tempDue);
                tempDue.mAction(tempDue.mArg);
            }
        }

        public static void Clear()
        {
            mEntries.Clear();
        }
    }
}
