/*
 * A text shown on demand on the layer it is added to. Show sets and reveals the text, Hide
 * conceals it, and Message reads back the shown text, or null while hidden. The text is attached
 * to this object, so the object's position places it.
 */
using FlatRedBall;
using FlatRedBall.Graphics;

namespace EvnoTor.Entities.GUI
{
    /// <summary>The bubble on the UI layer in which the level's messages are shown.</summary>
    public class SpeachBubble : PositionedObject, IDestroyable
    {
        readonly Text text = new Text();

        public SpeachBubble(string contentManagerName, bool addToManagers)
        {
            text.AttachTo(this, false);
            text.Visible = false;
            if (addToManagers)
                AddToManagers(null);
        }

        /// <summary>
        /// Null while hidden, so callers can test whether a message is up.
        /// </summary>
        public string Message { get { return text.Visible ? text.DisplayText : null; } }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public void AddToManagers(Layer layerToAddTo)
        {
            SpriteManager.AddPositionedObject(this);
            TextManager.AddToLayer(text, layerToAddTo);
        }

        public void Show(string message)
        {
            text.DisplayText = message;
            text.Visible = true;
            // Each Show moves the bubble back to X 0; Y is left as it is.
            X = 0;
        }

        public void Hide()
        {
            text.Visible = false;
        }

        public void Activity()
        {
        }

        public void Destroy()
        {
            TextManager.RemoveText(text);
            SpriteManager.RemovePositionedObject(this);
        }

        public void ConvertToManuallyUpdated()
        {
        }
    }
}
