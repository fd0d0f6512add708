// Stand-in for the FlatRedBall engine (see README): 3D models. No part shows one, so the list of
// updated models stays empty.
using System.Collections.Generic;

namespace FlatRedBall.Graphics.Model
{
    public static class ModelManager
    {
        public static List<object> AutomaticallyUpdatedModels { get; } = new List<object>();
    }
}
