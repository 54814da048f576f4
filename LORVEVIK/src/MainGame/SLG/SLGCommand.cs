namespace LORVEVIK.MainGame.SLG
{
    //角色的活动状态
    public enum ActState
    {
        ready,                      //待机状态
        selected,                   //选择状态
        moveReady,                  //移动可能的设定
        moving,                     //正在移动
        moved,                      //移动结束
        weaponSelect,               //武器选择状态
        itemSelect,                 //道具选择
        attackReady,                //攻击准备
        attackConfirm,              //攻击决定
        attacking,                  //攻击中
        standby,                    //待机阶段
        characterView,              //对象观察状态
        counter,                    //反击状态
        backOff,                    //后退状态 
        dying,                      //濒死状态
        dead                        //死亡状态
    }

    //窗口
    public enum UIState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    //正在显示的菜单
    public enum FrontObject
    {
        Dialog,
        StageStart,                 //刚刚开始时的剧情对话
        Map,                        //地图流程
        NormalMenu,                 //平常玩家时的菜单
        MovedMenu,                  //移动后的剩余菜单
        MainMenu,                   //玩家回合中的菜单
        ItemList,                   //道具列表
        AtkWeaponList,              //选择一般攻击萎缩
        DefWeaponList,              //选择防御专用武器
        AtkConfirmWin,              //攻击确认窗口
        DefConfirmWin,              //防御确认窗口
        Properties,                 //角色属性窗口
        Mission,                    //关卡任务窗口
        ExitConfirm,                //退出
        InterruptConfirm,           //中断
        EndPhaseConfirm,            //结束回合确认
        PlayerPhaseNum,             //玩家阶段显示
        EnemyPhaseNum,              //敌方阶段显示
        GameOver,                   //游戏失败
        GameWin,                    //游戏成功
    };

    //结束后的动作枚举
    public enum StageEndState
    {
        NextStage,
        Restart,
        Exit,
        EndOfGame
    }
}
