using FlatRedBall;
using FlatRedBall.Graphics.Particle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Animation;

using Kill2Kill_Linedup.GameObjects;
using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.NonGameObjects;
using static Kill2Kill_Linedup.NonGameObjects.TimerController;
using Kill2Kill_Linedup.GameObjects.World;

namespace Kill2Kill_Linedup.GameObjects.World
{
    //Abstract because it serves no use, but canbe inherit from by things that need to hold pickups.
    public abstract class Pickup : WorldObject, IUpdateable
    {
        //Properties
        protected bool bOneTimePickup;

        private bool bIsPicakable;
        public bool IsPickable_
        {
            get { return this.bIsPicakable; } 
        }

        //Coupling
        private classTimer objCurrentTimer;
        
        //Scaling up/down effect vars
        private float fInitialScaleX;
        /// <summary>
        /// The pulse turns back once ScaleX leaves the range from the start scale / 1.15 up to the
        /// start scale × 1.15.
        /// </summary>
        private float fMaximumScaleFactor = 1.15f;
        private float fScaleSpeed = 1.5f;

        //Repawn timer
        protected float fTimeToRespawn = 1.0f;

        private bool bDestroyMe;

        //Constructors
        public Pickup(scrGame AObjScrGame, float fX, float fY, Texture2D texTexture, float fScaleX, float fSCaleY, bool bIsOneTimePickup) : this(AObjScrGame, fX, fY, fScaleX, fSCaleY, bIsOneTimePickup)
        {
            this.ChangeSprite(texTexture);
        }
        public Pickup(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fSCaleY, bool bIsOneTimePickup) : base(AObjScrGame, fX, fY, fScaleX, fSCaleY)
        {
            //Setup unique stuff
            this.bOneTimePickup = bIsOneTimePickup;
            // Puts the pickup just behind things at Z 0.
            this.Z = -0.001f;
            this.bIsPicakable = false;
            // Pickups start hidden and not pickable until the first Respawn.
            this.Visible = false;

            //Scaling up/down effect vars
            this.fInitialScaleX = 0;
        }

        //Functions
        public override void Destroy()
        {
            // Passed even when no respawn timer was ever set, in which case the field is null.
            Info.objTimerController.UnsubscribeTimer(this.objCurrentTimer);
            
            base.Destroy();
        }
        public bool GetDestroyMe()
        {
            return this.bDestroyMe;
        }

        //Update
        public void Update()
        {
            //Scale up and down, back and forth.
            if (this.ScaleX > fInitialScaleX * fMaximumScaleFactor || this.ScaleX * fMaximumScaleFactor < fInitialScaleX)
            {
                // Turning both velocities together keeps X and Y scaling in step; it only works
                // once Respawn has set the start scale and speed.
                this.ScaleXVelocity *= -1;
                this.ScaleYVelocity *= -1;
            }            
        }

        //Picking up
        public void PickThisup()
        {
            this.bIsPicakable = false;
            this.Visible = false;

            // A one-time pickup is only marked here; the owner reads GetDestroyMe and calls
            // Destroy.
            if (this.bOneTimePickup)
                this.bDestroyMe = true;
            else
                SetRespawnTimer(fTimeToRespawn);
        }
        protected void SetRespawnTimer(float fTime)
        {
            // A zero delay brings the pickup back at once instead of through a timer.
            if (fTime == 0f)
            {
                this.Respawn();
                return;
            }
            this.objCurrentTimer = Info.objTimerController.SubscribeTimer(Respawn, fTime, false);
        }
        private void Respawn()
        {
            this.bIsPicakable = true;
            this.Visible = true;

            //Scaling up/down effect vars
            if (this.fInitialScaleX == 0)
            {
                this.fInitialScaleX = this.ScaleX;
                this.ScaleXVelocity = fScaleSpeed;
                this.ScaleYVelocity = fScaleSpeed;
            }
        }
    }
}

namespace Kill2Kill_Linedup.GameObjects
{
    //For objects that need collisions, and moving with walls, basically.
    public class ComplexWorldObject : WorldObject, IUpdateable
    {
        //Declarations
        private bool bDoLineCollisionCheck;
        public bool bDoLineCollisionCheck_
        {
            get { return this.bDoLineCollisionCheck; }
        }

        private bool bDoPreciseCollisionCheck;
        public bool bDoPreciseCollisionCheck_
        {
            get { return this.bDoPreciseCollisionCheck; }
        }

        private bool bRepositionOnWallCollision;
        protected bool bRepositionOnWallCollision_
        {
            get { return this.bRepositionOnWallCollision; }
            set { this.bRepositionOnWallCollision = value; }
        }

        private bool bAttractedByGravity;
        protected bool bAttractedByGravity_
        {
            get { return this.bAttractedByGravity; }
            set 
            {
                this.bAttractedByGravity = value; 
            }
        }

        /// <summary>
        /// Stays true until the first Update finds a wall just below.
        /// </summary>
        protected bool bInAir = true;         //Assumes the object is in the air until we can prove it's not.
        public bool bInAir_
        {
            get { return this.bInAir; }
        }

        protected bool bDestroyMe;

        //Position at the end of the last update.
        public float fXPrevious;
        public float fYPrevious;
        public float fZPrevious;        

        /// <summary>
        /// Set by Collision and handled on the next Update, which stops vertical motion then.
        /// </summary>
        private bool bSetYVelocityToZero;

        //Constructors
        public ComplexWorldObject(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY) : base(AObjScrGame, fX, fY, fScaleX, fScaleY)
        {
            NewComplexWorldObject();
        }

        public ComplexWorldObject(scrGame AObjScrGame, float fX, float fY, Texture2D texTexture, bool bMirror) : base(AObjScrGame, fX, fY, texTexture, bMirror)
        {
            NewComplexWorldObject();
        }
        public ComplexWorldObject(scrGame AObjScrGame, float fX, float fY, AnimationChain[] aniAnimation) : base(AObjScrGame, fX, fY, aniAnimation)
        {
            NewComplexWorldObject();
        }

        //Weirdo constructors that let you pass in scale and texture.
        public ComplexWorldObject(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY, Texture2D texTexture, bool bMirror) : base(AObjScrGame, fX, fY, fScaleX, fScaleY, texTexture, bMirror)
        {
            NewComplexWorldObject();
        }
        public ComplexWorldObject(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY, AnimationChain[] aniAnimation) : base(AObjScrGame, fX, fY, fScaleX, fScaleY, aniAnimation)
        {
            NewComplexWorldObject();
        }

        //Functions
        private void NewComplexWorldObject()
        {
            this.fXPrevious = this.X;
            this.fYPrevious = this.Y;
            this.fZPrevious = this.Z;

            this.objBoundingBox.Visible = false;

            // Only subclasses that set the gravity flag before this runs get acceleration here;
            // otherwise Update sets it on the first fall.
            if (bAttractedByGravity)
                this.YAcceleration = -Info.fGRAVITY;
        }

        public override void Destroy()
        {
            base.Destroy();
        }
        public bool GetDestroyMe()
        {
            return this.bDestroyMe;
        }

        public virtual void PreCollisionUpdate()
        {
        }

        //Update
        public virtual void Update()
        {
            // Saved before this frame's movement, so the last position can be restored when
            // needed.
            this.fXPrevious = this.X;
            this.fYPrevious = this.Y;
            this.fZPrevious = this.Z;

            //Gravity checking
            if (bAttractedByGravity)
            {
                //There's terminal velocity str8 up
                if (this.YVelocity < -Info.fMAXFALLSPEED)
                    this.YVelocity = -Info.fMAXFALLSPEED;

                if (this.bSetYVelocityToZero)
                {
                    this.YVelocity = 0;

                    // Acceleration is cleared as well, so the object stays still until the ground
                    // check sets gravity again.
                    this.YAcceleration = 0;
                    this.bSetYVelocityToZero = false;
                }
                else
                {
                    //Move down a miniscule bit, and see if we're falling down or nah, then move back up.
                    float fOriginalY = this.Y;
                    // Moves down 0.01 and forces the box to follow, so the wall check sees the new
                    // spot; the old Y is restored afterwards.
                    this.Y -= 0.01f;
                    this.ForceBBoxUpdate();

                    // With no wall under the object, gravity is turned back on.
                    if (objScrGame.CollisionWithWall(this) == null)
                    {
                        this.YAcceleration = -Info.fGRAVITY;
                        this.bInAir = true;
                    }
                    else
                        this.bInAir = false;

                    this.Y = fOriginalY;
                    this.ForceBBoxUpdate();
                }
            }
        }

        public virtual void Collision(WorldObject objOther)
        {
            //Stuff we need to do no matter what class we are.  Otherwise, they might have to override it and call back with base.
            if (objOther is Wall && this.bRepositionOnWallCollision == true)
            {
                Wall objMaybeMovingWall = (Wall)objOther;

                float fOriginalY = this.Y;

                // MoveToWall may move this object; a change in Y shows that it was pushed out of
                // the wall.
                objScrGame.MoveToWall(this, objMaybeMovingWall);

                //This object has moved.  Stop moving in the Y direction.
                if (fOriginalY != this.Y)
                {
                    //If the wall is moving, we need special stuff to work with it.
                    if (objMaybeMovingWall.objBoundingPolygon_ != null)
                    {
                        //If the wall is moving down, and we're above it, we're done
                        if (this.YVelocity > 0 && objMaybeMovingWall.Y > this.Y)
                            this.bSetYVelocityToZero = true;

                        //If the wall is going up, and we're beneath it, then we're done.
                        else if (this.YVelocity < 0 && objMaybeMovingWall.Y < this.Y)                        
                            this.bSetYVelocityToZero = true;                        
                    }

                    //If it was a wall we just had to move up, then we just want to stop and call it a day.
                    else
                        this.bSetYVelocityToZero = true;
                }
            }
        }        

        protected void EnableLineCollisionCheck(int iWallWidth)
        {
            this.bDoLineCollisionCheck = true;

            // Line checks use one count for both width and height, which replaces the counts
            // worked out from the box.
            this.iBoundingBoxWidthInWalls = this.iBoundingBoxHeightInWalls = iWallWidth;
        }
        protected void DisbleLineCollisionCheck()
        {
            this.bDoLineCollisionCheck = false;
        }
        protected void SetPreciseCollisionCheck(bool bValue)
        {
            this.bDoPreciseCollisionCheck = bValue;
        }
    }
}
