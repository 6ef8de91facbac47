namespace JalriTec
{
    /// <summary>
    /// Footstep sounds of one ground type; typeHash is the hash of type, set at Start.
    /// </summary>
    [System.Serializable]
    public struct FootstepsStruct
    {
        public string type;
        public int typeHash;
    }
}
