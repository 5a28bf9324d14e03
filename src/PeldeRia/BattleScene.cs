namespace PeldeRia
{
    /// <summary>
    /// The match: the HUD, the board and the camera rig; the seated players go when it is left.
    /// </summary>
    public class BattleScene : GameScene
    {
        public override void OnEnter()
        {
            LoadView("UI/Battle/BattleUI");
            LoadView("Scene/Battle/Chessboard");
            LoadView("Scene/Battle/Camera");
        }

        public override void OnLeave()
        {
            base.OnLeave();
            PlayerManager.GetSingleton().RemoveAllPlayer();
        }
    }
}
