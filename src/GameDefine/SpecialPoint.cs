namespace GameDefine
{
    /// <summary>What a grid of the board is: a track grid, a hangar (start area) or the final (end area).</summary>
    public enum SpecialPoint
    {
        NONE,
        START_AREA,
        END_AREA
    }
}
