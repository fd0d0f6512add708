/*
 * Shows one wall border made of three scene pieces (top, bottom and edge) that hang off a single
 * positioned object. LoadStaticContent loads the three scene files once per content manager into
 * static fields and caches them as non-disposable. Each instance then clones them in Initialize,
 * so hiding a piece on one border leaves the others alone. AddToManagers registers the object and
 * attaches the clones to it. SetTop, SetBottom and SetEdge pick which piece stays showing by
 * hiding the other two.
 */
#region Using Statements
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Debugging;
using FlatRedBall.Graphics;
using BeaverGame.Performance;
using BeaverGame.Converters;
using BeaverGame.AiCategorySpace;
using BeaverGame.Factories;
using BeaverGame.ParentEntities;
using BeaverGame.DataTypes;
using BeaverGame.Converters;
using FlatRedBall.Input;
using FlatRedBall.Instructions.Reflection;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;
// Generated Usings
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Splines;
using FlatRedBall.Localization;
using Microsoft.Xna.Framework;
using Color = Microsoft.Xna.Framework.Color;
using Keys = Microsoft.Xna.Framework.Input.Keys;
// End Generated Usings
#endregion
#pragma warning disable 612
namespace BeaverGame.Entities
{
	public class WallBorder : FlatRedBall.PositionedObject
	{
		// This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        #region Fields

        // Generated Fields
        private static FlatRedBall.Scene VisBottomFile;
        private static FlatRedBall.Scene VisEdgeFile;
        private static FlatRedBall.Scene VisTopFile;
        /// <summary>
        /// Per-instance clones of the static scene fields; these are what get added to the
        /// managers, attached and hidden.
        /// </summary>
        private FlatRedBall.Scene VisTop;
        private FlatRedBall.Scene VisBottom;
        private FlatRedBall.Scene VisEdge;
		
        #endregion

        #region Properties

        #endregion

        #region Events

        // Generated Events
		
        #endregion

        #region Methods

        public WallBorder(string contentManagerName) :
			this(contentManagerName, true)
        {
        }

        #region FlatRedBall Required Fields
        /// <summary>
        /// Holds the layer passed to AddToManagers; it stays null when Initialize adds the object
        /// itself.
        /// </summary>
        FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        #endregion

        /// <summary>
        /// ContentManagerName is static, so every constructor overwrites it for all instances, and
        /// the next static load uses the latest name.
        /// </summary>
        public WallBorder(string contentManagerName, bool addToManagers)
        {
            // Don't delete or modify anything in this method.
            // Instead make changes in the "Initialize" method below, or customize the CodeWriter
            // that generates this file.
            ContentManagerName = contentManagerName;
            Initialize(addToManagers);
        }

        /// <summary>
        /// LoadStaticContent must come first, because the Clone calls below read static fields that
        /// stay null until a load has run.
        /// </summary>
        protected virtual void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            VisTop = VisTopFile.Clone();
            VisBottom = VisBottomFile.Clone();
            VisEdge = VisEdgeFile.Clone();
            SetCustomVariables();
            // The order of initializations is potentially important so this must be called
            // after SetCustomVariables is called.
            PostInitialize();
            // With addToManagers false, the caller must call AddToManagers itself, or the clones
            // are never shown or attached.
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

		/// <summary>
		/// Position and rotation are zeroed while the pieces attach with changeRelative true, so
		/// each piece's relative offset equals its own scene position. For example, a border at X =
		/// 100 with a piece authored at X = 10 gets a relative X of 10 and then shows at 110 once X
		/// is restored.
		/// </summary>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
            float storeRotationX = this.RotationX;
            float storeRotationY = this.RotationY;
            float storeRotationZ = this.RotationZ;
            float storeX = this.X;
            float storeY = this.Y;
            float storeZ = this.Z;
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            this.RotationX = 0;
            this.RotationY = 0;
            this.RotationZ = 0;
            VisTop.AddToManagers(layerToAddTo);
            VisTop.AttachTo(this, true);
            VisBottom.AddToManagers(layerToAddTo);
            VisBottom.AttachTo(this, true);
            VisEdge.AddToManagers(layerToAddTo);
            VisEdge.AttachTo(this, true);
            this.X = storeX;
            this.Y = storeY;
            this.Z = storeZ;
            this.RotationX = storeRotationX;
            this.RotationY = storeRotationY;
            this.RotationZ = storeRotationZ;
			// Runs last, after the object and all three pieces are registered with the managers.
			CustomInitialize();
		}
		
		public virtual void Activity()
		{
			// Generated Activity
			CustomActivity();
		}
		
		/// <summary>
		/// The null checks skip any piece that was never cloned.
		/// </summary>
		public virtual void Destroy()
		{
            SpriteManager.RemovePositionedObject(this);
            if (VisTop != null)
            {
                VisTop.RemoveFromManagers();
            }
            if (VisBottom != null)
            {
                VisBottom.RemoveFromManagers();
            }
            if (VisEdge != null)
            {
                VisEdge.RemoveFromManagers();
            }
			// Generated Destroy
			CustomDestroy();
		}

        public virtual void PostInitialize ()
        {
            // Generated PostInitialize
        }

        /// <summary>
        /// Touches every clone, so it can only be called after Initialize has created them.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            // Generated ConvertToManuallyUpdated
            SpriteManager.ConvertToManuallyUpdated(this);
            VisTop.ConvertToManuallyUpdated();
            VisBottom.ConvertToManuallyUpdated();
            VisEdge.ConvertToManuallyUpdated();
        }
        protected virtual void SetCustomVariables()
        {
            // Generated SetCustomVariables
        }

        /// <summary>
        /// Makes sure the unload callback is registered with the content manager only once. The
        /// lock object serializes that check.
        /// </summary>
        private static bool mHasRegisteredUnload = false;
        private static object mLockObject = new object();

        /// <summary>
        /// For each file, it loads it into the named content manager and stores it as
        /// non-disposable, or reuses the cached copy if it is already loaded. registerUnload
        /// becomes true if any of the three was freshly loaded.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            bool registerUnload = false;
            #region VisBottomFile
            string visBottomFilePath;

            visBottomFilePath = "content/entities/wallborder/visbottomfile.scnx";

            if(!FlatRedBall.FlatRedBallServices.IsLoaded(visBottomFilePath, ContentManagerName))
            {
                registerUnload = true;
            
                VisBottomFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(visBottomFilePath, ContentManagerName);
                FlatRedBall.FlatRedBallServices.AddNonDisposable(visBottomFilePath, VisBottomFile, ContentManagerName);
            }
            else
            {
                VisBottomFile = (FlatRedBall.Scene)FlatRedBall.FlatRedBallServices.GetNonDisposable(visBottomFilePath, ContentManagerName);
            }
            #endregion

            #region VisEdgeFile
            string visEdgeFilePath;

            visEdgeFilePath = "content/entities/wallborder/visedgefile.scnx";

            if(!FlatRedBall.FlatRedBallServices.IsLoaded(visEdgeFilePath, ContentManagerName))
            {
                registerUnload = true;
            
                VisEdgeFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(visEdgeFilePath, ContentManagerName);
                FlatRedBall.FlatRedBallServices.AddNonDisposable(visEdgeFilePath, VisEdgeFile, ContentManagerName);
            }
            else
            {
                VisEdgeFile = (FlatRedBall.Scene)FlatRedBall.FlatRedBallServices.GetNonDisposable(visEdgeFilePath, ContentManagerName);
            }
            #endregion

            #region VisTopFile
            string visTopFilePath;

            visTopFilePath = "content/entities/wallborder/vistopfile.scnx";

            if(!FlatRedBall.FlatRedBallServices.IsLoaded(visTopFilePath, ContentManagerName))
            {
                registerUnload = true;
            
                VisTopFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(visTopFilePath, ContentManagerName);
                FlatRedBall.FlatRedBallServices.AddNonDisposable(visTopFilePath, VisTopFile, ContentManagerName);
            }
            else
            {
                VisTopFile = (FlatRedBall.Scene)FlatRedBall.FlatRedBallServices.GetNonDisposable(visTopFilePath, ContentManagerName);
            }
            #endregion

            if (registerUnload)
            {
                // The flag is checked and set inside the lock, so two concurrent loads cannot both
                // register the callback.
                lock (mLockObject)
                {
                    if (!mHasRegisteredUnload)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("WallBorderStaticUnload", UnloadStaticContent);
                        mHasRegisteredUnload = true;
                    }
                }
            }

            CustomLoadStaticContent(contentManagerName);

        }
        /// <summary>
        /// Clears only the registration flag, so the next load that reads a file fresh registers
        /// the callback again. The static scene fields keep their references.
        /// </summary>
        public static void UnloadStaticContent()
        {
            mHasRegisteredUnload = false;
            if (VisBottomFile != null)
            {
            }
            if (VisEdgeFile != null)
            {
            }
            if (VisTopFile != null)
            {
            }
        }
        #region Private Methods

        /// <summary>
        /// These hooks run at the end of AddToManagers, from Activity, from Destroy and at the end
        /// of LoadStaticContent.
        /// </summary>
        private void CustomInitialize()
        {
        }

        private void CustomActivity()
        {
        }
        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The Set methods only hide and never set Visible back to true. For example, SetTop then
        /// SetBottom leaves top, bottom and edge all hidden.
        /// </summary>
        public void SetTop()
        {
            VisBottom.Visible = false;
            VisEdge.Visible = false;
        }

        public void SetBottom()
        {
            VisTop.Visible = false;
            VisEdge.Visible = false;
        }

        public void SetEdge()
        {
            VisTop.Visible = false;
            VisBottom.Visible = false;
        }

        #endregion

        // Generated Methods
        #endregion
	}
}
#pragma warning restore 612
