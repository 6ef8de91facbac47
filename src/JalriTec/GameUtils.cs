namespace JalriTec
{
    public static class GameUtils
    {
        /// <summary>
        /// An unblocked hit takes the attacker's damage plus the extra off the defender's health;
        /// a blocked one takes nothing.
        /// </summary>
        public static void CalculateDamage(ICharacterProperties defender, ICharacterProperties attacker, bool blocking, int extraDamage)
        {
            if (!blocking)
            {
                defender.stats.health -= attacker.stats.damage + extraDamage;
            }
        }
    }
}
