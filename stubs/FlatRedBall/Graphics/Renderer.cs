// Stand-in for the FlatRedBall engine (see README): the renderer's switches. The stand-in draws
// nothing but the background colour, so they change nothing.
namespace FlatRedBall.Graphics
{
    public static class Renderer
    {
        public static bool UseRenderTargets { get; set; }
    }
}
