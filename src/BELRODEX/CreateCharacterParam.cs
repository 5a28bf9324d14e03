/*
 * Holds a player info record and a player plane info record together as one parameter object.
 */
using UnityEngine;


namespace BELRODEX
{
    public class CreateCharacterParam
    {
        public ZalnoMex.TPlayerInfo mPlayerInfo;
        public ZalnoMex.TPlayerPlaneInfo mPlaneInfo;
    }
}
