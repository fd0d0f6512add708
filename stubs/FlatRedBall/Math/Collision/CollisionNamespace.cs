// Stand-in for the FlatRedBall engine (see README): the games import FlatRedBall.Math.Collision but
// take nothing from it; one internal marker makes the using lines compile.
namespace FlatRedBall.Math.Collision { internal static class CollisionNamespaceMarker { } }
