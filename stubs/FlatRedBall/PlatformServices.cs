// Stand-in for the FlatRedBall engine (see README): platform switches.
namespace FlatRedBall
{
    public static class PlatformServices
    {
        /// <summary>Whether screens record a back stack that StateLog-style switchers can go back through.</summary>
        public static bool BackStackEnabled { get; set; } = true;
    }
}
