/*
 * How ScaleHelper animates: a one-off lerp or a continuous ping-pong.
 */
namespace Assets.Scripts.Enums
{
    public enum ScaleMode
    {
        Lerp,
        PingPong
    }
}
