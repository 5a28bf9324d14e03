namespace PeldeRia
{
    /// <summary>
    /// The role sounds; each plays the clip Resources/Sound/Role/NAME.
    /// </summary>
    public enum RoleSoundEnum
    {
        Walk,
        Fly,
        Jump
    }
}
