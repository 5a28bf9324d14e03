using PeldeRia;

namespace BELRODEX
{
    /// <summary>The finish notice of the match, for the game-over banner and the results window.</summary>
    public class BattleEndModules : BaseModel
    {
        public ZalnoMex.CNotifyFinish pFinishData;
    }
}
