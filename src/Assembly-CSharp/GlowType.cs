/*
 * Chooses whether glow applies to selected objects or to the whole screen.
 */
namespace MK.Glow
{
    public enum GlowType
    {
        Selective = 0,
        Fullscreen = 1
    }
}
