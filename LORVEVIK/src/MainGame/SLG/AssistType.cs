namespace LORVEVIK.MainGame.SLG
{
    /// <summary>
    /// None is last, so its value is 3 and a default AssistType is CrossType.
    /// </summary>
    public enum AssistType
    {
        CrossType,
        XType,
        Surround,
        None
    }




}
