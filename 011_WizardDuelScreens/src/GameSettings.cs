namespace Wizard_Duel
{
    /// <summary>
    /// The match rules, typed into the lobby by the joining player and sent to the host.
    /// </summary>
    public static class GameSettings
    {
        public static float wizardSpeed;
        public static float attractorPower;
        public static float attractorDuration;
        public static float fireballDamage;
        public static float fireballSpeed;
        public static float lightningDamage;
        public static float lightningSpeed;
        public static float startingHealth;
        public static float startingMana;
        public static float manaRegen;
    }

    /// <summary>
    /// The wizards picked on WizardSelectionScreen (0 to 10): player 1 is the host's, player 2 the client's.
    /// </summary>
    public static class GameSettings2
    {
        public static int player1wizard;
        public static int player2wizard;
    }

    /// <summary>
    /// The first byte of a duel message.
    /// </summary>
    public enum MessageTypes : byte
    {
        MOVE_UP,
        MOVE_DOWN,
        MOVE_LEFT,
        MOVE_RIGHT,
        HORIZONTAL_STOP,
        VERTICAL_STOP,
        NEW_FIREBALL,
        NEW_LIGHTNING,
        NEW_IMP,
        HEALTH_UPDATE,
        NEW_ATTRACTOR
    }

    /// <summary>
    /// The first byte of a lobby or wizard select message. The host answers the settings with a
    /// plain 2, so BEGIN_GAME is 2; WIZARD_SELECTED lies outside MessageTypes, so a late copy that
    /// reaches a running duel matches none of its cases.
    /// </summary>
    public enum MessageTypes2 : byte
    {
        CHANGE_SETTINGS = 0,
        BEGIN_GAME = 2,
        WIZARD_SELECTED = 100
    }
}
