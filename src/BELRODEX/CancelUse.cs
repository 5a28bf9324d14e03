namespace BELRODEX
{
    /// <summary>Called when the player taps the mask to give up choosing a prop's target.</summary>
    public delegate void CancelUse();
}
