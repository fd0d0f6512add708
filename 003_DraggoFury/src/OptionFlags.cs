using FlatRedBall;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Media; // http://www.flatredball.com/frb/docs/index.php?title=Cheat_Sheet

/// <summary>
/// Holds one private showing flag and has no other members.
/// </summary>
public sealed class OptionFlags
{       
    bool showing;
    
}
