/*
 * Enumerations for menu kinds, the four phases of a dialog's transition, and the three speakers.
 */
namespace LORVEVIK.MainGame.SLG.UI
{
    public enum MenuType
    {
        Normal, Moved, Main
    }

    public enum DialogState
    {
        TransitionOn, Active, TransitionOff, Hidden
    }

    public enum Speaker
    {
        Player1, Player2, Boss
    }
}
