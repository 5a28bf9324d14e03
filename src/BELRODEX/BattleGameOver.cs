/*
 * Shows a winner banner tinted with the winning player's colour, then opens the battle end window.
 * On the game-over scene event, Play schedules OpenSprite after 2 s and OpenWindow after 6.5 s.
 * OpenSprite reads the winner seat from the battle-end model and maps it to that player's colour.
 * The public Play overload swaps the texture and shows the "shengli" node.
 */
using ZalroRen.Res;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    public class BattleGameOver : MonoBehaviour
    {
        public Texture Red;
        public Texture Yellow;
        public Texture Blue;
        public Texture Green;
        public AirplaneColor testColor;
        private GameScene mScene;
        void Start()
        {
            mScene = Game.GetCurrentScene();
            if (mScene != null)
            {
                mScene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, Play);
            }
        }

        void OnDestroy()
        {
            if (mScene != null)
            {
                mScene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, Play);
            }
        }

        private void Play(BaseEvent varObj)
        {
            // Invoke calls methods by name, so renaming OpenSprite or OpenWindow silently breaks
            // these delays.
            Invoke("OpenSprite", 2.0f);
            Invoke("OpenWindow", 6.5f);
        }

        private void OpenSprite()
        {
            // Red is the fallback whenever the model, the finish data or the winning player cannot
            // be found.
            AirplaneColor whoWin = AirplaneColor.Red;
            BattleEndModules mModel = ModelManager.GetSingleton().GetModelByType(ModelType.MT_BattleEnd) as BattleEndModules;
            if (mModel != null)
            {
                ZalnoMex.CNotifyFinish tempInfo = mModel.pFinishData;
                if (tempInfo != null)
                {
                    Player player = PlayerManager.GetSingleton().GetPlayerBySeatID(tempInfo.chWhoWin);
                    if (player != null)
                    {
                        whoWin = player.pColor;
                    }
                }
            }
            Play(whoWin);
        }

        public void Play(AirplaneColor varColor)
        {
            // Red is also used for any colour outside the four cases.
            Texture mTexture = Red;
            switch (varColor)
            { 
                case AirplaneColor.Red:
                    mTexture = Red;
                    break;
                case AirplaneColor.Yellow:
                    mTexture = Yellow;
                    break;
                case AirplaneColor.Blue:
                    mTexture = Blue;
                    break;
                case AirplaneColor.Green:
                    mTexture = Green;
                    break;
                default:
                    break;
            }
            Renderer render = UIHelper.GetComponent<Renderer>(transform, "shengli/shengji_donghua/shengliziyuan/shengli");
            if (render && render.sharedMaterial)
            {
                // The texture goes on the shared material, so every renderer using that material
                // shows the winner's texture too.
                render.sharedMaterial.mainTexture = mTexture;
            }
            UIHelper.SetActiveState(transform, "shengli", true);
        }

        private void OpenWindow()
        {
            WindowManager.GetSingleton().OpenWindow(BattleEndUI.VIEW_KEY, null, null);
        }
    }
}
