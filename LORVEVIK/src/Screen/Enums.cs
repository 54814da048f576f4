/*
 * Enumerations for a screen's four transition phases and the two kinds of entry.
 */
namespace LORVEVIK.Screen
{
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }
    public enum EntryType
    {
        Image, Text
    }
}
