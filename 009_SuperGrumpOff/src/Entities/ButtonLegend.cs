/*
 * Pairs a sprite with a TextObject placed to its right. Properties pass straight through to the
 * sprite's current chain and to the text. The AddToManagers and Destroy overrides carry the text
 * along with the entity, so both parts join the same layer and are removed together.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;

namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// A pad button picture with what it does beside it ("A JOIN"); the picture is a chain of
    /// buttonlegend.achx: ButtonA, ButtonB, ButtonStart or ButtonBack.
    /// </summary>
    public class ButtonLegend : EntityBase
    {
        private TextObject TextObjectInstance;

        public ButtonLegend(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void PostInitialize()
        {
            CreateSprite(FlatRedBallServices.Load<AnimationChainList>("content/entities/buttonlegend/buttonlegend.achx", ContentManagerName));
            // Built with addToManagers false, so the text is added only through this entity's
            // AddToManagers, on the layer the entity is given.
            TextObjectInstance = new TextObject(ContentManagerName, false);
            // With left alignment, the text begins 16 units to the right of the picture's centre
            // rather than centring on that point.
            TextObjectInstance.RelativeX = 16;
            TextObjectInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            TextObjectInstance.AttachTo(this, false);
        }

        public string ButtonSpriteCurrentChainName
        {
            get { return EntitySprite.CurrentChainName; }
            set { EntitySprite.CurrentChainName = value; }
        }

        public string Text
        {
            get { return TextObjectInstance.Text; }
            set { TextObjectInstance.Text = value; }
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagers(layerToAddTo);
            TextObjectInstance.AddToManagers(layerToAddTo);
        }

        public override void Destroy()
        {
            base.Destroy();
            TextObjectInstance.Destroy();
        }
    }
}
