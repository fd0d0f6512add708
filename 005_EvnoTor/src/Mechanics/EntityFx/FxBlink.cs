using FlatRedBall;

namespace EvnoTor.Mechanics.EntityFx
{
    /// <summary>Blinks a sprite: it is hidden and shown again `times` times within the time given.</summary>
    public class FxBlink : EvnoTor.Mechanics.Fx.Fx
    {
        readonly Sprite sprite;
        readonly int times;

        public FxBlink(float seconds, Sprite sprite, int times) : base(seconds)
        {
            this.sprite = sprite;
            this.times = times;
        }

        public override void Start()
        {
            elapsed = 0;
            Update();
        }

        public override void Activity()
        {
            elapsed += TimeManager.SecondDifference;
            Update();
        }

        public override void Stop()
        {
            sprite.Visible = true;
        }

        protected override void Update()
        {
            // Each blink is one hidden half and one shown half.
            sprite.Visible = Finished || (int)(Progress * times * 2) % 2 == 1;
        }
    }
}
