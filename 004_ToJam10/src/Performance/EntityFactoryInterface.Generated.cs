/*
 * Declares a factory contract that creates an object, optionally on a given layer.
 */
using FlatRedBall;
using FlatRedBall.Instructions;

namespace ToJam10.Performance
{
	public partial interface IEntityFactory
	{
		object CreateNew ();
		object CreateNew (FlatRedBall.Graphics.Layer layer);
	}
}
