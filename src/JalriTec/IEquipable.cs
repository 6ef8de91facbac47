namespace JalriTec
{
    /// <summary>
    /// A character that can take equipment; setEquipment(null) goes back to its default.
    /// </summary>
    public interface IEquipable
    {
        void setEquipment(Equipment eq);
    }
}
