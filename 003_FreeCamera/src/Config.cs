/*
 * Holds the zoom ceiling that both camera patches apply.
 */
namespace FreeCamera
{
    public static class Config
    {
        public const float MaxZoom = 350f;
    }
}
