using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;

namespace Wizard_Duel.Screens
{
    /// <summary>
    /// The base of Wizard Duel's screens: the engine's screen plus the lists a screen hands its
    /// sprites, texts and polygons to, which Destroy takes out of the managers.
    /// </summary>
    public class Screen : FlatRedBall.Screens.Screen
    {
        protected SpriteList mSprites = new SpriteList();
        protected PositionedObjectList<Text> mTexts = new PositionedObjectList<Text>();
        protected PositionedObjectList<Polygon> mPolygons = new PositionedObjectList<Polygon>();

        public Screen(string contentManagerName)
            : base(contentManagerName)
        {
        }

        public override void Destroy()
        {
            base.Destroy();
            SpriteManager.RemoveSpriteList(mSprites);
            foreach (Text text in mTexts.ToArray())
                TextManager.RemoveText(text);
            foreach (Polygon polygon in mPolygons.ToArray())
                ShapeManager.Remove(polygon);
        }
    }
}
