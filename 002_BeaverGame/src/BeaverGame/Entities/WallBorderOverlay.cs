/*
 * Loads one shared scene per content manager and gives each WallBorderOverlay its own clone of it,
 * attached to the object so its sprites follow the object's position. The constructor must load
 * the static content before cloning, and may add the object to the managers itself. Flip mirrors
 * the clone's sprites, and Destroy takes both the object and its sprites out of the managers.
 */
using FlatRedBall;

namespace BeaverGame.Entities
{
    /// <summary>
    /// Side piece drawn over the dam's left and right edges (missing from the first commit, written
    /// from GameScreenLevel1's calls in the Glue pattern of WallBorder): one scene clone attached to
    /// the object; Flip mirrors it for the left side.
    /// </summary>
    public class WallBorderOverlay : PositionedObject
    {
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by all instances and reassigned on every LoadStaticContent call.
        /// </summary>
        private static FlatRedBall.Scene VisualRepresentationFile;
        private FlatRedBall.Scene VisualRepresentation;

        public WallBorderOverlay(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            LoadStaticContent(ContentManagerName);
            // Each instance works on its own clone rather than on the shared
            // VisualRepresentationFile.
            VisualRepresentation = VisualRepresentationFile.Clone();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            SpriteManager.AddPositionedObject(this);
            // The object is moved to the origin so that attaching with changeRelative keeps each
            // sprite's scene position as its offset. A sprite at (5, 0) in the scene stays 5 right
            // of the object once X is restored.
            float storeX = this.X;
            float storeY = this.Y;
            float storeZ = this.Z;
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            VisualRepresentation.AddToManagers(layerToAddTo);
            VisualRepresentation.AttachTo(this, true);
            this.X = storeX;
            this.Y = storeY;
            this.Z = storeZ;
        }

        public void Flip()
        {
            // Toggles rather than sets, so calling Flip twice restores the original facing.
            foreach (Sprite sprite in VisualRepresentation.Sprites)
            {
                sprite.FlipHorizontal = !sprite.FlipHorizontal;
            }
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            VisualRepresentation.RemoveFromManagers();
        }

        public virtual void ConvertToManuallyUpdated()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            VisualRepresentation.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            string file = "content/entities/wallborderoverlay/visualrepresentationfile.scnx";
            // Loads the scene on the first call, then registers it so later calls get the same
            // object.
            if (!FlatRedBallServices.IsLoaded(file, ContentManagerName))
            {
                VisualRepresentationFile = FlatRedBallServices.Load<FlatRedBall.Scene>(file, ContentManagerName);
                FlatRedBallServices.AddNonDisposable(file, VisualRepresentationFile, ContentManagerName);
            }
            else
            {
                VisualRepresentationFile = (FlatRedBall.Scene)FlatRedBallServices.GetNonDisposable(file, ContentManagerName);
            }
        }
    }
}
