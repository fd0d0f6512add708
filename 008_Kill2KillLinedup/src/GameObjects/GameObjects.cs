/*
 * Wraps a FlatRedBall sprite that registers itself with SpriteManager on its first ChangeSprite
 * and remembers doing so, so that Destroy only removes sprites it actually added. A sprite shows
 * either a static texture or an array of animation chains, where chain 0 is the normal one and
 * chain 1 the mirrored one. An optional one-shot timer on Info.objTimerController calls a handler
 * once the current chain has played through. WorldObject adds a hidden collision rectangle
 * attached to the sprite, reports itself to the scrGame when it is created and destroyed, and
 * works out a size in wall units from the rectangle's scale.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.NonGameObjects.CollisionShapes;
using static Kill2Kill_Linedup.NonGameObjects.TimerController;


namespace Kill2Kill_Linedup.GameObjects
{
    //Superclass for all basic gameobjects, that just need to be managed by this project.
    public class WorldSprite : Sprite
    {
        /// <summary>
        /// The handler is given the sprite whose animation timer ran out.
        /// </summary>
        public delegate void delAnimationTimerHandler(WorldSprite objSprite);

        //Animation
        private classTimer objAnimationTimer;
        private delAnimationTimerHandler delCurrentAnimationTimerHandler;
        /// <summary>
        /// Mirror(true) reads index 1, so an animated sprite that gets mirrored needs at least two
        /// chains.
        /// </summary>
        private AnimationChain[] aniCurrentAnimation;

        /// <summary>
        /// Set to true after SpriteManager.AddSprite, so the sprite is never added twice and never
        /// removed unless it was added.
        /// </summary>
        private bool bIsManaged;

        //Contructors
        protected WorldSprite(float fX, float fY)
        {
            // This constructor does not register the sprite; that waits until the first
            // ChangeSprite.
            this.bIsManaged = false;
            this.X = fX;
            this.Y = fY;

            this.objAnimationTimer = null;
        }
        public WorldSprite(float fX, float fY, Texture2D texTexture, bool bMirror) : this(fX, fY)
        {
            this.ChangeSprite(texTexture, bMirror);
        }
        public WorldSprite(float fX, float fY, Texture2D texTexture) : this(fX, fY)
        {
            this.ChangeSprite(texTexture);
        }
        public WorldSprite(float fX, float fY, AnimationChain[] aniAnimation) : this(fX, fY)
        {
            this.ChangeSprite(aniAnimation, null);
        }

        //Functions
        public virtual void Destroy()
        {
            if (this.bIsManaged)
                SpriteManager.RemoveSprite(this);

            //The texture is not disposed here.
        }

        public void Mirror()
        {
            // Toggles the current flip state.
            Mirror(!this.FlipHorizontal);
        }

        public void Mirror(bool bMirror)
        {
            this.FlipHorizontal = bMirror;

            // Texture-only sprites have their chains cleared, so they only get the flip; animated
            // sprites also switch between chain 0 and chain 1.
            if(this.AnimationChains.Count > 0)
            {
                if (bMirror == false)
                    this.SetAnimationChain(this.aniCurrentAnimation[0]);
                else
                    this.SetAnimationChain(this.aniCurrentAnimation[1]);
            }
        }

        public void ChangeSprite(Texture2D texTarget, bool bMirror)
        {
            this.ChangeSprite(texTarget);
            this.Mirror(bMirror);
        }
        public void ChangeSprite(Texture2D texTarget)
        {
            if (this.bIsManaged == false)
            {
                SpriteManager.AddSprite(this);
                this.bIsManaged = true;
            }

            // This must be checked before Texture is assigned: only a sprite with no texture yet
            // gets scaled, so later texture swaps keep the current scale.
            bool bScale = ChangeSprite_MustScale();

            //Change sprite
            this.Texture = texTarget;
            this.Animate = false;
            // Clearing the chains is what tells Mirror that this sprite is a plain texture.
            this.AnimationChains.Clear();

            if (bScale)
                ChangeSprite_Scale(texTarget);

            // Drops any pending animation-finished timer left from a previous animation.
            UnsubscribeAnimationTimer();
        }

        public void ChangeSprite(AnimationChain[] aniTarget, bool bMirror, delAnimationTimerHandler delHandler)
        {
            this.ChangeSprite(aniTarget, delHandler);
            this.Mirror(bMirror);
        }
        public void ChangeSprite(AnimationChain[] aniTarget, delAnimationTimerHandler delHandler)
        {
            if (this.bIsManaged == false)
            {
                SpriteManager.AddSprite(this);
                this.bIsManaged = true;
            }

            // Kept so that Mirror can switch chains later.
            this.aniCurrentAnimation = aniTarget;

            bool bScale = ChangeSprite_MustScale();

            //Change sprite
            this.SetAnimationChain(aniTarget[0]);
            this.Animate = true;

            if (bScale)
                ChangeSprite_Scale(aniTarget[0][0].Texture);

            // The old timer is removed before the optional new one, so at most one animation timer
            // is ever live.
            UnsubscribeAnimationTimer();

            if (delHandler != null)
                SubscribeAnimationTimer(delHandler);
        }

        private bool ChangeSprite_MustScale()
        {
            bool bScale = false;

            if (this.Texture == null || this.AnimationChains == null)
                bScale = true;

            return bScale;
        }
        private void ChangeSprite_Scale(Texture2D texTarget)
        {
            this.ScaleX = texTarget.Width * Info.fGENERALSCALING;
            this.ScaleY = texTarget.Height * Info.fGENERALSCALING;
        }

        //Animations
        private void SubscribeAnimationTimer(delAnimationTimerHandler delHandler)
        {
            this.UnsubscribeAnimationTimer();

            this.delCurrentAnimationTimerHandler = delHandler;
            // The duration is the chain that is current at subscription time, which is chain 0
            // even when Mirror is called right afterwards.
            this.objAnimationTimer = Info.objTimerController.SubscribeTimer(AnimationFinished, this.CurrentChain.TotalLength, false);
        }
        private void UnsubscribeAnimationTimer()
        {
            if (this.objAnimationTimer != null)
            {
                Info.objTimerController.UnsubscribeTimer(this.objAnimationTimer);
                this.objAnimationTimer = null;
            }
        }
        private void AnimationFinished()
        {
            // The reference is cleared before the handler runs, so a handler that calls
            // ChangeSprite does not unsubscribe a timer that has already fired.
            this.objAnimationTimer = null;
            this.delCurrentAnimationTimerHandler(this);
        }
    }

    /// <summary>
    /// Sprite with a hidden collision rectangle that follows it, registered with the game screen
    /// for its whole lifetime.
    /// </summary>
    public class WorldObject : WorldSprite, IGameObject
    {
        //Coupling to the rest of the program
        protected scrGame objScrGame;
        public scrGame objScrGame_
        {
            get { return this.objScrGame; }
        }

        //BoundingBoxes
        protected CollisionShapeRectangle objBoundingBox;
        public CollisionShapeRectangle objBoundingBox_
        {
            get { return this.objBoundingBox; }
        }
        protected int iBoundingBoxWidthInWalls;
        public int iBoundingBoxWidthInWalls_
        {
            get { return this.iBoundingBoxWidthInWalls; }
        }
        protected int iBoundingBoxHeightInWalls;
        public int iBoundingBoxHeightInWalls_
        {
            get { return this.iBoundingBoxHeightInWalls; }
        }

        //BoundingBox Constructors
        private WorldObject(scrGame AObjScrGame, float fX, float fY) : base(fX, fY)
        {
            this.objScrGame = AObjScrGame;
            // The object is reported to the game before it has a texture or a bounding box.
            this.objScrGame.ReportNewGameObject(this);

            this.objBoundingBox = new CollisionShapeRectangle();
            ShapeManager.AddAxisAlignedRectangle(this.objBoundingBox);
            this.objBoundingBox.Visible = false;
            // Being attached, the box moves with the sprite, and later offsets are relative to it.
            this.objBoundingBox.AttachTo(this, false);

            // Computed from the box's default scale; every public constructor recomputes it after
            // setting the scale.
            this.SetBBoxWidthAndHeight();
        }
        //The scale will not be dependent on he texture's length, but you can correct this in the constructors below, since you pass in the texture after you pass in the scales.
        public WorldObject(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY) : this(AObjScrGame, fX, fY)
        {
            // Explicit scales size only the collision box, not the sprite.
            this.objBoundingBox.ScaleX = fScaleX;
            this.objBoundingBox.ScaleY = fScaleY;

            this.SetBBoxWidthAndHeight();
        }

        //Real BaseObject constructors
        public WorldObject(scrGame AObjScrGame, float fX, float fY, Texture2D texTexture, bool bMirror) : this(AObjScrGame, fX, fY)
        {
            this.ChangeSprite(texTexture, bMirror);

            // The sprite has just been scaled by ChangeSprite and is passed to SetScale before the
            // wall sizes are recomputed.
            this.objBoundingBox.SetScale(this);

            this.SetBBoxWidthAndHeight();
        }
        public WorldObject(scrGame AObjScrGame, float fX, float fY, AnimationChain[] aniAnimation) : this(AObjScrGame, fX, fY)
        {
            this.ChangeSprite(aniAnimation, null);

            this.objBoundingBox.SetScale(this);

            this.SetBBoxWidthAndHeight();
        }

        //These two just pop up for convenience.
        public WorldObject(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY, Texture2D texTexture, bool bMirror) : this(AObjScrGame, fX, fY, fScaleX, fScaleY)
        {
            // These variants skip SetScale, so the box keeps the scales passed in while the sprite
            // still scales from its texture.
            this.ChangeSprite(texTexture, bMirror);
        }
        public WorldObject(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY, AnimationChain[] aniAnimation) : this(AObjScrGame, fX, fY, fScaleX, fScaleY)
        {
            this.ChangeSprite(aniAnimation, null);
        }

        //Functions
        public override void Destroy()
        {
            //Ensure that the sprite stops being managed.
            base.Destroy();

            // The base call has already removed the sprite; here the shape is removed and the game
            // is told the object is gone.
            ShapeManager.Remove(this.objBoundingBox);
            this.objScrGame.ReportDestroyGameObject(this);
        }

        private void SetBBoxWidthAndHeight()
        {
            // Integer truncation plus 3, e.g. ScaleX 1.0 gives 1.0/0.4416 = 2.26, which becomes 2,
            // so 5 walls.
            this.iBoundingBoxWidthInWalls = (int)(this.objBoundingBox.ScaleX / 0.4416f) + 3;
            this.iBoundingBoxHeightInWalls = (int)(this.objBoundingBox.ScaleY / 0.4416f) + 3;
        }
        public void ForceBBoxUpdate()
        {
            // Moves the attached box to the sprite's current position now, so collision checks
            // made in the same frame see the change.
            this.objBoundingBox.ForceUpdateDependencies();
        }
        public void SetBBoxOffset(Vector3 vecOffset)
        {
            // Because the box is attached, this offset is measured from the sprite's position.
            this.objBoundingBox.RelativePosition = vecOffset;
        }
    }
}
