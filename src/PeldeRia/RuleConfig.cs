/*
 * Parses the rule text into groups by mode id, each holding its entries in file order, and caches
 * the result for later calls. Each line is split at its first three commas only, so the text
 * column may contain commas. Lines with fewer than four columns, blank lines included, are
 * skipped.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PeldeRia
{
    public class DescList
    {
        public int id;
        public string title;
        public string desco;
    }

    public class RuleConfigData
    {
        public int modeid;
        public List<DescList> descList = new List<DescList>();
    }

    /// <summary>
    /// Rules window data, read once from Resources/Config/Rule.txt: "modeid,id,title,text" lines.
    /// </summary>
    public class RuleConfig
    {
        private static RuleConfig mSingle;
        private List<RuleConfigData> mConfigData;

        public static RuleConfig getSingle()
        {
            if (mSingle == null)
            {
                mSingle = new RuleConfig();
            }
            return mSingle;
        }

        public List<RuleConfigData> GetConfigData()
        {
            if (mConfigData == null)
            {
                // A missing asset returns null and caches nothing, so the next call tries the load
                // again.
                TextAsset tempAsset = Resources.Load("Config/Rule", typeof(TextAsset)) as TextAsset;
                if (tempAsset == null)
                {
                    return null;
                }
                mConfigData = new List<RuleConfigData>();
                foreach (string tempLine in tempAsset.text.Split('\n'))
                {
                    // With a limit of 4, the line "2,5,Move,Roll six, then go" gives mode 2, id 5,
                    // title "Move" and text "Roll six, then go".
                    string[] tempCols = tempLine.Trim().Split(new char[] { ',' }, 4);
                    if (tempCols.Length < 4)
                    {
                        continue;
                    }
                    // int.Parse throws on a mode or id column that is not a number.
                    int tempModeId = int.Parse(tempCols[0]);
                    // Looked up by mode id rather than by position, so lines of one mode need not
                    // be next to each other.
                    RuleConfigData tempData = mConfigData.Find(d => d.modeid == tempModeId);
                    if (tempData == null)
                    {
                        tempData = new RuleConfigData();
                        tempData.modeid = tempModeId;
                        mConfigData.Add(tempData);
                    }
                    DescList tempDesc = new DescList();
                    tempDesc.id = int.Parse(tempCols[1]);
                    tempDesc.title = tempCols[2];
                    tempDesc.desco = tempCols[3];
                    tempData.descList.Add(tempDesc);
                }
            }
            return mConfigData;
        }
    }
}
