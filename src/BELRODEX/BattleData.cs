/*
 * Plain data objects passed through battle scene events: dice results, plane moves, skill and item
 * pickups, and the next-turn notice. DoResultData groups one seat's turn result. It also records
 * when it was created so it can compute how much of the server-given show time remains.
 */
using System.Collections.Generic;
using GameDefine;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /** 投掷的数据 */
    public class DoCastData
    {
        public int mPips;
        public int mOtherPips;
        public int mUesPropId;
    }

    /** 飞机移动的数据 */
    public class DoFlyData
    {
        public ZalnoMex.ENM_EVENT_ID mTypr;
        public ZalnoMex.TPlayerPlaneInfo astPlaneInfo;
        public int chPosNum;
        public ZalnoMex.TPositionInfo[] astPosInfo;
        public PropData mPropData;
    }

    /** 吃到技能的数据 */
    public class SkillData
    {
        public int mWhoSkillSeatID;
        public int mSkillID;
    }

    /** 吃到道具的数据 */
    public class PropData
    {
        public ZalnoMex.ENM_ITEM_FLAG Type;
        public int mSeatId;
        public int mPropId;
        public ZalnoMex.TPositionInfo mPos;
    }

    /** 一个飞机的移动数据 */
    public class DoResultData
    {
        public bool mIsUse;
        public int mSeatID;
        public DoCastData mDoCastData;
        public List<DoFlyData> mDoFlyDataList;
        public SkillData mSkillData;
        public PropData mPropData;
        public ZalnoMex.TNextInfo mNextInfo;
        public ZalnoMex.TTimeOutInfo mTimeOutInfo;
        private float mTime;
        public DoResultData()
        {
            // Creation time is the reference point for Countdown, so the object should be built
            // when the server result arrives.
            mTime = Time.time;
        }
        /** 通过服务器传来的时间算出动画还剩余的播放时间 */
        public float Countdown()
        {
            Helper.Log("Countdown() nAllClientTime:" + mTimeOutInfo.nAllClientTime);
            Helper.Log("Countdown() nMaxShowTime:" + mTimeOutInfo.nMaxShowTime);
            Helper.Log("Countdown() Time.time - mTime:" + (Time.time - mTime));
            if (mTimeOutInfo.nAllClientTime - (Time.time - mTime) >= mTimeOutInfo.nMaxShowTime)
            {
                Helper.Log("Countdown() return Time0:" + mTimeOutInfo.nMaxShowTime);
                return mTimeOutInfo.nMaxShowTime;
            }
            Helper.Log("Countdown() return Time1:" + (mTimeOutInfo.nAllClientTime - (Time.time - mTime)));
            return mTimeOutInfo.nAllClientTime - (Time.time - mTime);
        }
    }

    /** 下个玩家出现飞机的动画 */
    public class AllDoFlyData
    {
        public List<DoFlyData> mPresentFlyInfo;
        public List<DoFlyData> mNextFlyInfo;
        public DoResultData mFlyData;
        public AllDoFlyData()
        {
            // Both lists start empty, while mFlyData stays null until it is assigned.
            mPresentFlyInfo = new List<DoFlyData>();
            mNextFlyInfo = new List<DoFlyData>();
        }
    }


    /** 战斗中输给客户端的下个轮到的玩家的通知数据 */
    public class NextHandleInfo
    {
        public int SeatID;
        public float Time;
        public int SumPips;
        public ZalnoMex.SO_DO_REASON mReasonType;
    }
}
