namespace LORVEVIK.MainGame
{
    //对话状态
    public enum DialogState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    };

    //难度
    public enum Difficulty
    {
        Easy,
        Normal,
        Hard,
        Lunatic
    };

    //玩家状态
    public enum PlayerState
    {
        Dying,
        Living,
        Dead,
        Starting
    };

    //玩家类型
    public enum PlayerType
    {
        Type1,
        Type2,
        Type3
    };

    //说话者
    public enum Speaker
    {
        Player1,
        Player2,
        Boss,
        None
    };

    //窗口
    public enum UIState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    };
}
