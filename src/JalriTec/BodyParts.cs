namespace JalriTec
{
    /// <summary>
    /// Body part of a ragdoll collider, for damage calculation.
    /// </summary>
    public enum BodyParts
    {
        None,
        Head,
        Torso,
        Arm,
        Leg
    }
}
