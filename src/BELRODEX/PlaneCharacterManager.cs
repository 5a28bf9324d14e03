/*
 * Keeps one character per plane and turns the server's move results into animations.
 * CreateCharacters rebuilds the set from a start notice and places each plane on its board grid in
 * its seat's colour. ShowPlaneMoves builds a queue for each moving plane with BuildQueue, starts
 * them all on the planes' performers, and counts them down through the performers' queue-end
 * events. The animation-end scene event is sent once, when the count reaches zero, or right away
 * if nothing can move.
 */
using System.Collections.Generic;
using PeldeRia;
using UnityEngine;
using ZalnoMex;
using ZalroRen.Character;

namespace BELRODEX
{
    /// <summary>
    /// The planes of the match: a character (view Character/Plane) for each plane of the start
    /// notice, and the moves of a do-result played as their behaviour queues; when the last queue
    /// of a result ends, SE_Battle_Notify_PlaneAnimaionEnd is raised.
    /// </summary>
    public class PlaneCharacterManager
    {
        public const string VIEW_KEY = "Character/Plane";

        private static PlaneCharacterManager mSingleton;

        /// <summary>
        /// Keyed by seat * 100 + plane, so seat 2, plane 3 is 203; keys stay distinct only while
        /// plane ids are below 100.
        /// </summary>
        private Dictionary<int, BELRODEXCharacter> mCharacters = new Dictionary<int, BELRODEXCharacter>();

        public static PlaneCharacterManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new PlaneCharacterManager();
            }
            return mSingleton;
        }

        public BELRODEXCharacter GetCharacter(int varSeatID, int varPlaneID)
        {
            BELRODEXCharacter tempCharacter;
            mCharacters.TryGetValue(varSeatID * 100 + varPlaneID, out tempCharacter);
            return tempCharacter;
        }

        public void CreateCharacters(CNotifyStart varStart)
        {
            // Entries from an earlier notice are dropped from the map before the new planes are
            // added.
            mCharacters.Clear();
            // Both loops stop at the smaller of the stated count and the array length.
            for (int i = 0; i < varStart.nPlayerNum && i < varStart.astPlayerInfo.Length; i++)
            {
                TPlayerInfo tempPlayer = varStart.astPlayerInfo[i];
                for (int k = 0; k < tempPlayer.chPlaneNum && k < tempPlayer.astPlaneInfo.Length; k++)
                {
                    CreateCharacterParam tempParam = new CreateCharacterParam();
                    tempParam.mPlayerInfo = tempPlayer;
                    tempParam.mPlaneInfo = tempPlayer.astPlaneInfo[k];
                    CreateCharacter(tempParam);
                }
            }
        }

        /// <summary>
        /// The plane's character in its player's colour on the grid of its position, under the board.
        /// </summary>
        private void CreateCharacter(CreateCharacterParam varParam)
        {
            GameObject tempPrefab = Resources.Load(VIEW_KEY, typeof(GameObject)) as GameObject;
            if (tempPrefab == null)
            {
                Helper.LogError("PlaneCharacterManager: no view " + VIEW_KEY);
                return;
            }
            int tempSeat = varParam.mPlaneInfo.chSeatID;
            int tempPlane = varParam.mPlaneInfo.chPlaneID;
            GameObject tempObj = Object.Instantiate(tempPrefab);
            tempObj.name = "Plane_" + tempSeat + "_" + tempPlane;
            GameObject tempBoard = GameObject.Find("/Chessboard");
            if (tempBoard != null)
            {
                tempObj.transform.parent = tempBoard.transform;
            }

            BELRODEXCharacter tempCharacter = tempObj.GetComponent<BELRODEXCharacter>();
            AirplaneColor tempColor = GetColor(tempSeat);
            Material tempMaterial = Resources.Load("Character/Plane_" + tempColor, typeof(Material)) as Material;
            // The material is looked up by the colour's name; without it, or without a body
            // renderer, the prefab's own material stays.
            if (tempMaterial != null && tempCharacter.Body != null && tempCharacter.Body.GetComponent<Renderer>() != null)
            {
                tempCharacter.Body.GetComponent<Renderer>().sharedMaterial = tempMaterial;
            }
            Grid tempGrid = GridManager.GetSingleton().GetModelGrid(tempColor, varParam.mPlaneInfo.stPosInfo, tempSeat);
            // A plane whose position names no grid keeps the prefab's placement.
            if (tempGrid != null)
            {
                tempCharacter.SetPosition(tempGrid.mObj.transform.position);
                tempCharacter.pTargetPos = tempGrid.mObj.transform.position;
            }
            tempCharacter.FaceToScreen();
            tempCharacter.Active(true, GameScene.LAYER.Player);
            // A second plane with the same key replaces the first in the map.
            mCharacters[tempSeat * 100 + tempPlane] = tempCharacter;
        }

        /// <summary>
        /// Each DoFlyData becomes a behaviour queue played by its plane's performer.
        /// </summary>
        public void ShowPlaneMoves(DoResultData varData)
        {
            if (varData.mDoFlyDataList == null || varData.mDoFlyDataList.Count == 0)
            {
                return;
            }
            // The scene is taken now, so the end event is sent only if this scene is still current
            // when the last queue ends.
            GameScene tempScene = Game.GetCurrentScene();
            List<BELRODEXCharacter> tempCharacters = new List<BELRODEXCharacter>();
            List<BehaviourQueue> tempQueues = new List<BehaviourQueue>();
            for (int i = 0; i < varData.mDoFlyDataList.Count; i++)
            {
                DoFlyData tempFly = varData.mDoFlyDataList[i];
                BELRODEXCharacter tempCharacter = GetCharacter(tempFly.astPlaneInfo.chSeatID, tempFly.astPlaneInfo.chPlaneID);
                // Planes with no character, and planes whose queue comes out empty, are left out
                // of the count.
                if (tempCharacter == null)
                {
                    continue;
                }
                BehaviourQueue tempQueue = BuildQueue(tempFly);
                if (tempQueue.Behaviours.Count > 0)
                {
                    tempCharacters.Add(tempCharacter);
                    tempQueues.Add(tempQueue);
                }
            }

            int tempPending = tempQueues.Count;
            if (tempPending == 0)
            {
                // Nothing to play still sends the end event, so the waiting scene moves on.
                SendAnimationEnd(tempScene, varData);
                return;
            }
            for (int i = 0; i < tempQueues.Count; i++)
            {
                BehaviourQueue tempQueue = tempQueues[i];
                BehaviourPerformer tempPerformer = tempCharacters[i].Performer;
                BehaviourPerformer.TaskEndDelegate tempOnEnd = null;
                // Declared first and assigned afterwards so the handler can unsubscribe itself;
                // the queue and performer are declared inside the loop body, so each handler holds
                // its own pair while all of them share tempPending.
                tempOnEnd = delegate(BehaviourQueue varQueue)
                {
                    // A performer may end other queues too; only this queue counts.
                    if (varQueue != tempQueue)
                    {
                        return;
                    }
                    // Each handler counts at most once and then leaves the event.
                    tempPerformer.ListenBehaviourQueueEnd -= tempOnEnd;
                    tempPending--;
                    if (tempPending == 0)
                    {
                        SendAnimationEnd(tempScene, varData);
                    }
                };
                // Subscribed before Play, so a queue that ends during Play is still counted.
                tempPerformer.ListenBehaviourQueueEnd += tempOnEnd;
                tempPerformer.Play(tempQueue);
            }
        }

        /// <summary>
        /// A hit plane takes the hit and flashes to its last position (in place without one); a plane
        /// sent back flashes there; any other plane walks, flies or jumps (by the event) to each
        /// position in turn, picks up a prop where it lies on the way, and lands on the last.
        /// </summary>
        public BehaviourQueue BuildQueue(DoFlyData varFly)
        {
            BehaviourQueue tempQueue = new BehaviourQueue();
            int tempSeat = varFly.astPlaneInfo.chSeatID;
            AirplaneColor tempColor = GetColor(tempSeat);
            List<Grid> tempPath = new List<Grid>();
            int tempPropAt = -1;
            // Positions with no grid are dropped from the path, so later indexes refer to
            // tempPath, not to astPosInfo.
            for (int i = 0; varFly.astPosInfo != null && i < varFly.chPosNum && i < varFly.astPosInfo.Length; i++)
            {
                TPositionInfo tempPos = varFly.astPosInfo[i];
                Grid tempGrid = GridManager.GetSingleton().GetModelGrid(tempColor, tempPos, tempSeat);
                if (tempGrid == null)
                {
                    continue;
                }
                // Marks the first path grid that matches the prop's position; tempPropAt is its
                // index in tempPath, for example 2 when the prop lies on the third kept grid.
                if (varFly.mPropData != null && varFly.mPropData.mPos != null && tempPropAt < 0
                    && varFly.mPropData.mPos.chXPos == tempPos.chXPos && varFly.mPropData.mPos.chYPos == tempPos.chYPos)
                {
                    tempPropAt = tempPath.Count;
                }
                tempPath.Add(tempGrid);
            }
            // The last kept grid is where the plane ends up; it is null when no position had a
            // grid.
            Grid tempLast = tempPath.Count > 0 ? tempPath[tempPath.Count - 1] : null;

            switch (varFly.mTypr)
            {
                // Hit and send-back results return from here, so they get no path moves, prop step
                // or landing.
                case ENM_EVENT_ID.EVENT_PLANE_CRASH:
                case ENM_EVENT_ID.EVENT_PLANE_CRASH_SKILL:
                case ENM_EVENT_ID.EVENT_ITEM_CATCH:
                    if (tempLast != null)
                    {
                        tempQueue.Behaviours.Add(new BeAttackAndFlashMove(tempLast.mObj.transform.position));
                    }
                    else
                    {
                        tempQueue.Behaviours.Add(new BeAttack());
                    }
                    return tempQueue;
                case ENM_EVENT_ID.EVENT_PLANE_BACKBASE:
                    if (tempLast != null)
                    {
                        tempQueue.Behaviours.Add(new FlashMove(tempLast.mObj.transform.position));
                    }
                    // A send-back with no grid returns an empty queue, which ShowPlaneMoves leaves
                    // out.
                    return tempQueue;
            }

            // The previous grid is passed to each move as its start; it is null for the first
            // step.
            Grid tempFrom = null;
            for (int i = 0; i < tempPath.Count; i++)
            {
                Grid tempGrid = tempPath[i];
                Vector3 tempTarget = tempGrid.mObj.transform.position;
                switch (varFly.mTypr)
                {
                    case ENM_EVENT_ID.EVENT_PLANE_LANDOFF:
                    case ENM_EVENT_ID.EVENT_PLANE_LONGJUMP:
                    case ENM_EVENT_ID.EVENT_PLANE_LONGJUMP_PART1:
                    case ENM_EVENT_ID.EVENT_PLANE_LONGJUMP_PART2:
                        tempQueue.Behaviours.Add(new FlyBehaviour(tempTarget, tempFrom, tempGrid));
                        break;
                    case ENM_EVENT_ID.EVENT_PLANE_SHORTJUMP:
                        tempQueue.Behaviours.Add(new JumpBehaviour(tempTarget, tempFrom, tempGrid));
                        break;
                    default:
                        // Any other event type walks.
                        tempQueue.Behaviours.Add(new WalkBehaviour(tempTarget, tempFrom, tempGrid));
                        break;
                }
                if (i == tempPropAt)
                {
                    // The prop step follows the move onto its grid, so the plane picks the prop up
                    // on arriving there.
                    AddPropStep(tempQueue, tempGrid, varFly.mPropData);
                }
                tempFrom = tempGrid;
            }
            // A prop that lies on no path grid is handled at the last grid instead, which is null
            // when the path is empty.
            if (varFly.mPropData != null && tempPropAt < 0)
            {
                AddPropStep(tempQueue, tempLast, varFly.mPropData);
            }
            if (tempLast != null)
            {
                // The landing command closes the queue at the last grid, which it is given as both
                // start and end.
                CharacterCommandBehaviour tempLand = new CharacterCommandBehaviour(CharacterCommand.CC_ReachFinalPos);
                tempLand.StartGrid = tempLast;
                tempLand.EndGrid = tempLast;
                tempLand.TargetPos = tempLast.mObj.transform.position;
                tempQueue.Behaviours.Add(tempLand);
            }
            return tempQueue;
        }

        private static void AddPropStep(BehaviourQueue varQueue, Grid varGrid, PropData varProp)
        {
            // An item adds a GetProp step, the empty flag adds none, and any other flag adds an
            // EncounterWeather step.
            if (varProp.Type == ENM_ITEM_FLAG.EITEM_FLAG_ITEM)
            {
                varQueue.Behaviours.Add(new GetProp(varGrid, varProp));
            }
            else if (varProp.Type != ENM_ITEM_FLAG.EITEM_FLAG_EMPTY)
            {
                varQueue.Behaviours.Add(new EncounterWeather(varProp));
            }
        }

        public static AirplaneColor GetColor(int varSeatID)
        {
            Player tempPlayer = PlayerManager.GetSingleton().GetPlayerBySeatID(varSeatID);
            // An unknown seat gives AirplaneColor.Null.
            return tempPlayer != null ? tempPlayer.pColor : AirplaneColor.Null;
        }

        private static void SendAnimationEnd(GameScene varScene, DoResultData varData)
        {
            // Dropped when the scene has changed since the moves started.
            if (varScene != null && Game.GetCurrentScene() == varScene)
            {
                varScene.SendSceneEvent(SceneEventType.SE_Battle_Notify_PlaneAnimaionEnd, new SceneEventEx<DoResultData>(varData));
            }
        }
    }
}
