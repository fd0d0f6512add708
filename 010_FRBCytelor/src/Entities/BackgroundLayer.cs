using FlatRedBall;

namespace FRBCytelor.Entities
{
    /// <summary>
    /// One parallax background: its sprite, the X it was placed at, the scroll it has gathered
    /// (Count) and its layer number, which picks the scroll rate.
    /// </summary>
    public class BackgroundLayer
    {
        public BackgroundLayer(Sprite background, int layer)
        {
            Background = background;
            X = background.X;
            Layer = layer;
        }

        public Sprite Background { get; private set; }
        public float X { get; private set; }
        public float Count { get; set; }
        public int Layer { get; private set; }
    }
}
