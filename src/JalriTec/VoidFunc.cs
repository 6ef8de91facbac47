namespace JalriTec
{
    /// <summary>
    /// A callback without arguments or result: the ragdoll's events, landing, death.
    /// </summary>
    public delegate void VoidFunc();
}
