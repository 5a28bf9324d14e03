/*
 * Turns the server's match notices into game state. OnGameData decodes one TDR notice and
 * dispatches on its type. A start notice creates the models, enters the battle scene, seats the
 * players, creates the planes, sets up the HUD and announces the first roller a frame later. Table
 * info does the same for a reconnection. A do-result or item use is unpacked into DoResultData,
 * and the scene gets arrival events, then the moves, then the next roller. A finish notice is
 * stored for the results window. RequestCast packs the hero's cast request and sends it back
 * through TSDKService.
 */
using System;
using System.Collections.Generic;
using GameDefine;
using PeldeRia;
using Protocol;
using UnityEngine;
using ZalnoMex;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace BELRODEX
{
    /// <summary>
    /// The match as the server drives it: game data from TSDKService is decoded, handed to the models and players,
    /// and told to the battle scene as its events.
    /// </summary>
    public class BattleFlow
    {
        private static BattleFlow mSingleton;

        /// <summary>
        /// Created on first use and kept for the process.
        /// </summary>
        public static BattleFlow GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new BattleFlow();
            }
            return mSingleton;
        }

        public void OnGameData(byte[] varData, int varLen)
        {
            CNotifyGameDataTdrHGPara tempPara = new CNotifyGameDataTdrHGPara();
            // Data under two bytes is rejected before decoding; a failed decode is logged and the
            // notice dropped.
            if (varLen < 2 || tempPara.Decode(ref varData, varLen) != ErrorType.TDR_NO_ERROR)
            {
                Log.Error("BattleFlow: game data does not decode");
                return;
            }
            // The value is a union, and each case reads only the member that matches iType.
            USOMsgTVValue tempValue = tempPara.stValue.stValue;
            switch (tempPara.stValue.iType)
            {
                case ZalnoMexMacros.ID_SO_NOTIFY_START:
                    OnStart(tempValue.stNotifyStart);
                    break;
                case ZalnoMexMacros.ID_SO_NOTIFY_TABLE_INFO:
                    OnTableInfo(tempValue.stTableInfo);
                    break;
                case ZalnoMexMacros.ID_SO_NOTIFY_DO_RESULT:
                    OnDoResult(tempValue.stCNotifyDoResult);
                    break;
                case ZalnoMexMacros.ID_SO_NOTIFY_USEITEM:
                    OnUseItem(tempValue.stNotifyUseItem);
                    break;
                case ZalnoMexMacros.ID_SO_NOTIFY_ITEM_REFRESH:
                    OnItemRefresh(tempValue.stNotifyItemRefresh);
                    break;
                case ZalnoMexMacros.ID_SO_NOTIFY_FINISH:
                    OnFinish(tempValue.stNotifyFinish);
                    break;
                default:
                    Log.Info("BattleFlow: notice " + tempPara.stValue.iType + " not handled");
                    break;
            }
        }

        private void OnStart(CNotifyStart varStart)
        {
            // Each start adds a fresh BattleModel and an empty BattleEndModules, which OnFinish
            // later fills.
            BattleModel tempModel = new BattleModel();
            tempModel.pStartData = varStart;
            tempModel.mEnterRoomTime = Time.time;
            ModelManager.GetSingleton().AddModel(ModelType.MT_Battle, tempModel);
            ModelManager.GetSingleton().AddModel(ModelType.MT_BattleEnd, new BattleEndModules());
            // The room is looked up from the first player's plane count, so the notice needs at
            // least one player entry.
            GameModeManager.GetSingleton().mGameModeId = RoomConfigManager.GetSingleton().GetRoomIDByPieceCount(varStart.astPlayerInfo[0].chPlaneNum);
            // The scene is entered before players, planes and the HUD are set up, and SetupHUD
            // looks for /BattleUI in it.
            BELRODEXMainService.GetSingleton().GotoScene(BELRODEXSceneType.BattleScene);
            SetupPlayers(varStart);
            PlaneCharacterManager.GetSingleton().CreateCharacters(varStart);
            SetupHUD(true);
            // The seat to roll reaches the HUD and the camera one frame later, once the battle view has started.
            GTimer.In(0f, delegate() { SendWhoRollDice(varStart.stWaitInfo); });
        }

        /// <summary>The seated players with their colours; the hero is the start notice's seat.</summary>
        private void SetupPlayers(CNotifyStart varStart)
        {
            PlayerManager tempManager = PlayerManager.GetSingleton();
            // Bounded by both nPlayerNum and the array length.
            for (int i = 0; i < varStart.nPlayerNum && i < varStart.astPlayerInfo.Length; i++)
            {
                TPlayerInfo tempInfo = varStart.astPlayerInfo[i];
                // The existing hero object is reused for the notice's own seat, and every other
                // seat gets a new Player. With chSeatID 2 and seats 0 to 3, seat 2 keeps the hero
                // and seats 0, 1 and 3 are new.
                Player tempPlayer = tempManager.pHero;
                if (tempInfo.chSeatID != varStart.chSeatID || tempPlayer == null)
                {
                    tempPlayer = new Player(new PlayerData(), AirplaneColor.Null);
                }
                tempPlayer.pPlayerData.seatId = tempInfo.chSeatID;
                // Colour ids ToColor does not know give AirplaneColor.Null.
                tempPlayer.pColor = ToColor(tempInfo.chColorID);
                tempManager.AddPlayer(tempPlayer);
            }
        }

        private void OnTableInfo(CNotifyTableInfo varTable)
        {
            // GetModel creates the model when a table notice arrives without a start in this
            // session.
            BattleModel tempModel = GetModel<BattleModel>(ModelType.MT_Battle);
            tempModel.pTableData = varTable;
            tempModel.mEnterRoomTime = Time.time;
            // Outside the battle scene, the scene is entered, players are re-seated from any
            // stored start and the HUD is wired without the intro; the reconnection event is sent
            // in either case.
            if (!(Game.GetCurrentScene() is BattleScene))
            {
                BELRODEXMainService.GetSingleton().GotoScene(BELRODEXSceneType.BattleScene);
                if (tempModel.pStartData != null)
                {
                    SetupPlayers(tempModel.pStartData);
                }
                SetupHUD(false);
            }
            SendSceneEvent(SceneEventType.SE_Battle_Notify_Reconnection, new SceneEventEx<CNotifyTableInfo>(varTable));
        }

        private void OnDoResult(CNotifyDoResult varResult)
        {
            DoResultData tempData = new DoResultData();
            tempData.mSeatID = varResult.stResultInfo.chSeatID;
            tempData.mDoFlyDataList = new List<DoFlyData>();
            tempData.mNextInfo = varResult.stWaitInfo;
            tempData.mTimeOutInfo = varResult.stTimeOutInfo;
            // Events are read up to chEventNum or the array length. A later cast event replaces an
            // earlier mDoCastData, and plane events are appended in order.
            for (int i = 0; i < varResult.stResultInfo.chEventNum && i < varResult.stResultInfo.astEventinfo.Length; i++)
            {
                TEventInfo tempEvent = varResult.stResultInfo.astEventinfo[i];
                if (tempEvent.chEventEffect == ZalnoMexMacros.EFFECT_CASTPOINT)
                {
                    TEventValueCast tempCast = new TEventValueCast();
                    // An event whose value fails to unpack is logged and skipped.
                    if (UnpackEventValue(tempEvent, tempCast))
                    {
                        tempData.mDoCastData = new DoCastData();
                        tempData.mDoCastData.mPips = tempCast.chPoint;
                        tempData.mDoCastData.mOtherPips = tempCast.chItemPoint;
                        tempData.mDoCastData.mUesPropId = tempCast.iItemID;
                    }
                }
                else if (tempEvent.chEventEffect == ZalnoMexMacros.EFFECT_PLANE)
                {
                    TEventValuePlane tempPlane = new TEventValuePlane();
                    if (UnpackEventValue(tempEvent, tempPlane))
                    {
                        AddFlyData(tempData, (ENM_EVENT_ID)tempEvent.chEventID, tempPlane);
                    }
                }
            }
            // Each moving plane's arrival event goes out before the moves are played.
            for (int i = 0; i < tempData.mDoFlyDataList.Count; i++)
            {
                SendSceneEvent(SceneEventType.SE_Battle_Notify_PlaneArrive, new SceneEventEx<DoFlyData>(tempData.mDoFlyDataList[i]));
            }
            ShowPlaneMoves(tempData);
            // The next roller is announced even when no plane moved.
            SendWhoRollDice(varResult.stWaitInfo);
        }

        /// <summary>An item used on a player is played as a do-result, and the HUD tags the target seat with the item.</summary>
        private void OnUseItem(CNotifyUseItem varUse)
        {
            // The use notice's fields are copied into a do-result so the usual result path plays
            // it.
            CNotifyDoResult tempResult = new CNotifyDoResult();
            tempResult.stResultInfo = varUse.stResultInfo;
            tempResult.stWaitInfo = varUse.stWaitInfo;
            tempResult.stTimeOutInfo = varUse.stTimeOutInfo;
            tempResult.iLeftTime = varUse.iLeftTime;
            OnDoResult(tempResult);
            if (BattlePropUIController.Instance != null)
            {
                BattlePropUIController.Instance.ShowBePropTag(varUse.iItemID, PlaneCharacterManager.GetColor(varUse.chDstSeatID));
            }
        }

        /// <summary>The props on the board; a full refresh clears those lying there first.</summary>
        private void OnItemRefresh(CNotifyItemRefresh varRefresh)
        {
            if (ChessboardController.Instance != null)
            {
                // Passing true, only for REFRESH_ALL, clears the props on the board before placing
                // the new ones.
                ChessboardController.Instance.PutProps(varRefresh.stItemInfo, varRefresh.chRefreshType == ZalnoMexMacros.REFRESH_ALL);
            }
        }

        /// <summary>One DoFlyData for each plane the event moves, all on the event's path.</summary>
        private void AddFlyData(DoResultData varData, ENM_EVENT_ID varType, TEventValuePlane varPlane)
        {
            PropData tempProp = null;
            // A prop exists only when the flag is not EMPTY. It belongs to the acting seat and is
            // shared by every fly entry of this event; a later plane event in the same result
            // replaces mPropData.
            if (varPlane.chItemFlag != ZalnoMexMacros.EITEM_FLAG_EMPTY)
            {
                tempProp = new PropData();
                tempProp.Type = (ENM_ITEM_FLAG)varPlane.chItemFlag;
                tempProp.mSeatId = varData.mSeatID;
                tempProp.mPropId = varPlane.iItemID;
                tempProp.mPos = varPlane.stItemPosInfo;
                varData.mPropData = tempProp;
            }
            for (int i = 0; i < varPlane.chPlaneNum && i < varPlane.astPlaneInfo.Length; i++)
            {
                DoFlyData tempFly = new DoFlyData();
                tempFly.mTypr = varType;
                tempFly.astPlaneInfo = varPlane.astPlaneInfo[i];
                // Every plane of the event shares the same path array and count.
                tempFly.chPosNum = varPlane.nPosNum;
                tempFly.astPosInfo = varPlane.astPosInfo;
                tempFly.mPropData = tempProp;
                varData.mDoFlyDataList.Add(tempFly);
            }
        }

        /// <summary>
        /// The moves of a do-result are played as the planes' behaviour queues,
        /// then PlaneAnimaionEnd is raised.
        /// </summary>
        private void ShowPlaneMoves(DoResultData varData)
        {
            // With no plane moving, the hero gets no move event and nothing is played.
            if (varData.mDoFlyDataList.Count == 0)
            {
                return;
            }
            NotifyHero(varData.mSeatID, PlayerEventType.PE_SelfAirplaneMoveBegin);
            PlaneCharacterManager.GetSingleton().ShowPlaneMoves(varData);
        }

        private void OnFinish(CNotifyFinish varFinish)
        {
            // GetModel adds the model when the finish arrives without a start.
            BattleEndModules tempModel = GetModel<BattleEndModules>(ModelType.MT_BattleEnd);
            tempModel.pFinishData = varFinish;
            SendSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, new SceneEventEx<CNotifyFinish>(varFinish));
        }

        private void SendWhoRollDice(TNextInfo varNext)
        {
            // A negative seat means nobody is to act, and nothing is sent.
            if (varNext.chSeatID < 0)
            {
                return;
            }
            NextHandleInfo tempInfo = new NextHandleInfo();
            tempInfo.SeatID = varNext.chSeatID;
            tempInfo.Time = varNext.chTime;
            tempInfo.SumPips = varNext.chSumPips;
            tempInfo.mReasonType = (SO_DO_REASON)varNext.chReasonType;
            SendSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, new SceneEventEx<NextHandleInfo>(tempInfo));
            // The operate event reaches the hero only when the seat is the hero's own.
            NotifyHero(tempInfo.SeatID, PlayerEventType.PE_SelfPlayerOperate);
        }

        /// <summary>The HUD's wiring: each player's panel follows its seat, and a new match plays the intro.</summary>
        private void SetupHUD(bool varIntro)
        {
            GameObject tempHUD = GameObject.Find("/BattleUI");
            if (tempHUD == null)
            {
                return;
            }
            // Each seat from 0 below MAX_SEAT_NUM looks for its panel at "Player_i/Player_i", and
            // a seat lacking a panel or a player is skipped.
            for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; i++)
            {
                BattleEnlargeAnimaiton tempPanel = UIHelper.GetComponent<BattleEnlargeAnimaiton>(tempHUD.transform, "Player_" + i + "/Player_" + i);
                Player tempPlayer = PlayerManager.GetSingleton().GetPlayerBySeatID(i);
                if (tempPanel != null && tempPlayer != null)
                {
                    tempPanel.Init(tempPlayer);
                }
            }
            BattleEffect tempEffect = UIHelper.GetComponent<BattleEffect>(tempHUD.transform, "Intro");
            // The intro plays only for a new match, not after a reconnection.
            if (varIntro && tempEffect != null)
            {
                tempEffect.PlayBeginAnimation();
            }
        }

        public void RequestCast()
        {
            SOReqMsgTV tempReq = new SOReqMsgTV();
            tempReq.construct();
            tempReq.iType = ZalnoMexMacros.ID_SO_REQUEST_CAST;
            tempReq.stValue.stRequestCast = new CRequestCast();
            // Needs a hero; its seat id is narrowed to sbyte for the message.
            tempReq.stValue.stRequestCast.chSeatID = (sbyte)PlayerManager.GetSingleton().pHero.pPlayerData.seatId;
            // The request is packed into a 1024-byte buffer and only the tempUsed bytes are sent;
            // a pack error is logged and nothing is sent.
            byte[] tempBuf = new byte[1024];
            int tempUsed = 0;
            if (tempReq.pack(ref tempBuf, tempBuf.Length, ref tempUsed, 0) != ErrorType.TDR_NO_ERROR)
            {
                Log.Error("BattleFlow: cast request does not pack");
                return;
            }
            TSDKService.SendGameMessage(tempBuf, tempUsed);
        }

        private static bool UnpackEventValue(TEventInfo varEvent, tsf4g_csharp_interface varValue)
        {
            // The copy holds at least one byte, so an empty value still gives a buffer, while only
            // nEventValueLen bytes are copied and read.
            byte[] tempBytes = new byte[Math.Max(1, (int)varEvent.nEventValueLen)];
            Buffer.BlockCopy(varEvent.szEventValue, 0, tempBytes, 0, varEvent.nEventValueLen);
            tsf4g_tdr_csharp.TdrReadBuf tempBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref tempBytes, varEvent.nEventValueLen);
            if (varValue.unpack(ref tempBuf, 0) != ErrorType.TDR_NO_ERROR)
            {
                Log.Error("BattleFlow: event " + varEvent.chEventID + " value does not unpack");
                return false;
            }
            return true;
        }

        /// <summary>The model of the type, added when there is none yet.</summary>
        private static T GetModel<T>(ModelType varType) where T : BaseModel, new()
        {
            // A missing model, or one of another type under this key, gives null, and a new T is
            // added.
            T tempModel = ModelManager.GetSingleton().GetModelByType(varType) as T;
            if (tempModel == null)
            {
                tempModel = new T();
                ModelManager.GetSingleton().AddModel(varType, tempModel);
            }
            return tempModel;
        }

        /// <summary>
        /// Colour ids not listed give AirplaneColor.Null.
        /// </summary>
        private static AirplaneColor ToColor(int varColorID)
        {
            switch (varColorID)
            {
                case ZalnoMexMacros.EN_COLOR_RED:
                    return AirplaneColor.Red;
                case ZalnoMexMacros.EN_COLOR_YELLOW:
                    return AirplaneColor.Yellow;
                case ZalnoMexMacros.EN_COLOR_BLUE:
                    return AirplaneColor.Blue;
                case ZalnoMexMacros.EN_COLOR_GREEN:
                    return AirplaneColor.Green;
                default:
                    return AirplaneColor.Null;
            }
        }

        /// <summary>The camera's moments (ListenForCamera) are the hero's own player events.</summary>
        private static void NotifyHero(int varSeatID, PlayerEventType varType)
        {
            Player tempHero = PlayerManager.GetSingleton().pHero;
            // Nothing happens without a hero or when the seat is someone else's.
            if (tempHero != null && tempHero.pPlayerData.seatId == varSeatID)
            {
                tempHero.NofityPlayerEvent(new PlayerEvent(varType));
            }
        }

        private static void SendSceneEvent(SceneEventType varType, BaseEvent varEvent)
        {
            // Without a current scene the event is dropped.
            GameScene tempScene = Game.GetCurrentScene();
            if (tempScene != null)
            {
                tempScene.SendSceneEvent(varType, varEvent);
            }
        }
    }
}
