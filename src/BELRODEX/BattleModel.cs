using PeldeRia;

namespace BELRODEX
{
    /// <summary>The match as the server told it: the start notice, the table info after a reconnection, and when it came.</summary>
    public class BattleModel : BaseModel
    {
        public ZalnoMex.CNotifyStart pStartData;
        public ZalnoMex.CNotifyTableInfo pTableData;
        public float mEnterRoomTime;
    }
}
