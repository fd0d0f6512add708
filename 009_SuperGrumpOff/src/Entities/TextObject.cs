/*
 * Wraps one engine Text attached to this entity, which has no sprite. Its properties pass through
 * to the Text, and the layer and destroy overrides keep the Text in step with the entity.
 */
using FlatRedBall;
using FlatRedBall.Graphics;

namespace SuperGrumpOff.Entities
{
    /// <summary>A line of text on screen: one engine Text attached to this entity.</summary>
    public class TextObject : EntityBase
    {
        private Text TextInstance;

        public TextObject(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void PostInitialize()
        {
            TextInstance = new Text();
            // Centred by default, and owners such as ButtonLegend change this after construction.
            TextInstance.HorizontalAlignment = HorizontalAlignment.Center;
            TextInstance.AttachTo(this, false);
        }

        public string Text
        {
            // Reads and writes DisplayText, the string the engine draws.
            get { return TextInstance.DisplayText; }
            set { TextInstance.DisplayText = value; }
        }

        public HorizontalAlignment TextInstanceHorizontalAlignment
        {
            get { return TextInstance.HorizontalAlignment; }
            set { TextInstance.HorizontalAlignment = value; }
        }

        public VerticalAlignment TextInstanceVerticalAlignment
        {
            get { return TextInstance.VerticalAlignment; }
            set { TextInstance.VerticalAlignment = value; }
        }

        public float TextInstanceAlpha
        {
            get { return TextInstance.Alpha; }
            set { TextInstance.Alpha = value; }
        }

        public override void AddToManagers(Layer layerToAddTo)
        {
            base.AddToManagers(layerToAddTo);
            // The base adds only the entity and EntitySprite, so the Text is added to the layer
            // here.
            TextManager.AddToLayer(TextInstance, layerToAddTo);
        }

        public override void Destroy()
        {
            base.Destroy();
            TextManager.RemoveText(TextInstance);
        }

        public override void MoveToLayer(Layer layerToMoveTo)
        {
            base.MoveToLayer(layerToMoveTo);
            // The base moves only EntitySprite, which this class never creates, so the Text is
            // added to the new layer here.
            TextManager.AddToLayer(TextInstance, layerToMoveTo);
        }
    }
}
