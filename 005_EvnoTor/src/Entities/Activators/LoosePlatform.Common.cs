using System;
#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#else
using Keys = System.Windows.Input.Key;
using Texture2D = System.Windows.Media.Imaging.BitmapImage;
#endif
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Particle;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;

using EvnoTor.Entities;
namespace EvnoTor.Entities.Activators
{
	public partial class LoosePlatform : Activator
	{
	}
}
