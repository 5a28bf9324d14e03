/*
 * Per-player values; seatId is the key PlayerManager uses to look players up.
 */
namespace PeldeRia
{
    public class PlayerData
    {
        public int seatId;
        public int diamondNum;
    }
}
