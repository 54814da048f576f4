namespace LORVEVIK.MainGame.SLG.UI
{
    /// <summary>
    /// Underlying values follow declaration order, from Move = 0 to Exit = 8.
    /// </summary>
    public enum CommandType
    {
        Move,
        Attack,
        Standby,
        Item,
        Propertis,
        EndPhase,
        Mission,
        Save,
        Exit
    };
}
