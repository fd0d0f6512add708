namespace EvnoTor.Mechanics
{
    /// <summary>The two eras of a level. The numbers are those of LevelBase.StartTime and of the
    /// entities' DestroyedTime (0 and -1 there mean no era).</summary>
    public enum WorldTime
    {
        Present = 1,
        Past = 2
    }
}
