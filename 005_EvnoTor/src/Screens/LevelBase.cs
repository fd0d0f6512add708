using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using EvnoTor.Entities.Character;
using EvnoTor.Entities.GUI;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Common.Decomposition;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Splines;
using EvnoTor.Mechanics;
using EvnoTor.Mechanics.Fx;
using EvnoTor.Mechanics.States;
using EvnoTor.Entities.Activators;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Entities;
using Microsoft.Xna.Framework;
using EvnoTor.Entities.Audio;
using EvnoTor.Factories;

#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
#endif

namespace EvnoTor.Screens
{
    public partial class LevelBase : FlatRedBall.Screens.Screen
    {
        #region Fields
        private int mStartTime = 1;
        protected WorldTime time;

        protected Vector2 presentBottomLeft, presentTopRight;

        protected Vector2 pastBottomLeft, pastTopRight;

        public delegate void TimeChangedHandler(WorldTime time);
        public event TimeChangedHandler OnTimeChanged;

        //Level collision
        protected List<Body> collisionBodyPresent;
        protected List<Body> collisionBodyPast;

        
        protected List<Fx> levelFx = new List<Fx>();
        protected Fx currentTimeFx;

        protected FlatRedBall.Math.PositionedObjectList<GameEntity> LevelObjects;

        #endregion

        #region Properties
        public EvnoTor.Mechanics.WorldTime Time
        {
            get { return time; }
            
        }

        public EvnoTor.Mechanics.States.GameState CurrentState
        {
            get;
            set;
        }

        public Checkpoint CurrentCheckpoint { get; set; }

        /// <summary>The level being built or played; entities take it when they are made.</summary>
        public static LevelBase CurrentLevel { get; private set; }

        public float BottomEdge { get { return time == WorldTime.Past ? pastBottomLeft.Y : presentBottomLeft.Y; } }

        public float TopEdge { get { return time == WorldTime.Past ? pastTopRight.Y : presentTopRight.Y; } }

        public virtual int StartTime
        {
            get { return mStartTime; }
            set { mStartTime = value; }
        }
        #endregion


        #region event handling
        private void CustomInitialize()
        {
            CurrentState = new StateGamePlay(this);

            //Create the correct collision
            collisionBodyPresent = initLevelCollision(LevelPresentCollision);
            collisionBodyPast = initLevelCollision(LevelPastCollision);
            
            initializeLevelBounds();

            initWorldTime();

            
            //Set camera at hero
            SpriteManager.Camera.X = HeroInstance.X;
            SpriteManager.Camera.Y = HeroInstance.Y;

            SpriteManager.Camera.AttachTo(HeroInstance, true);

            //One of those annoying missing statements in FRB
            SpriteManager.Camera.ParentRotationChangesPosition = false;
            SpriteManager.Camera.ParentRotationChangesRotation = false;

            //create a checkpoint
            DefaultCheckpoint.Disable();
            DefaultCheckpoint.VisitedTime = Time;
            CurrentCheckpoint = DefaultCheckpoint;
            CurrentCheckpoint.AddEntity(HeroInstance);
        }

        public void addEffect(Fx effect)
        {
            levelFx.Add(effect);
            effect.Start();
        }

        public void removeEffect(Fx effect)
        {
            if (levelFx.Remove(effect))
            {
                effect.Stop();
            }
        }


        private List<Body> initLevelCollision(ShapeCollection collision)
        {
            List<Body> collisionBodies = new List<Body>();

            foreach (AxisAlignedRectangle rect in collision.AxisAlignedRectangles)
            {
                collisionBodies.Add(BodyFactory.CreateRectangle(Mechanics.Physics.World, 2f * rect.ScaleX, 2f * rect.ScaleY, 0f, new Vector2(rect.Position.X, rect.Position.Y), this));

            }

            foreach (Circle circle in collision.Circles)
            {
                collisionBodies.Add(BodyFactory.CreateCircle(Mechanics.Physics.World, circle.Radius, 0, new Vector2(circle.Position.X, circle.Position.Y), this));
            }

            foreach (Polygon poly in collision.Polygons)
            {
                Vertices verticies = new Vertices();
                foreach (FlatRedBall.Math.Geometry.Point p in poly.Points)
                {
                    verticies.Add(new Vector2((float)p.X + poly.Position.X, (float)p.Y + poly.Position.Y));
                }

                verticies.GetCentroid();

                var convexShapes = EarclipDecomposer.ConvexPartition(verticies);

                foreach (Vertices shape in convexShapes)
                {
                    collisionBodies.Add(BodyFactory.CreatePolygon(Mechanics.Physics.World, shape, 0f, this));
                }
            }

            collision.Visible = false;

            return collisionBodies;           
        }

        private void initWorldTime()
        {
            if (StartTime != 2 && StartTime != 1)
            {
                time = WorldTime.Past;
            }
            else if (StartTime == 1)
            {
                time = WorldTime.Past;
            }
            else
            {
                time = WorldTime.Present;
            }

            ChangeTime();
        }



        private void initializeLevelBounds()
        {
            if (PresentLayout != null && PresentLayout.Sprites.Count > 0)
            {
                PresentLayout.Sprites.SortZInsertionDescending();
                float minX = 0, minY = 0, maxX = 0, maxY = 0;
                foreach (Sprite sprite in PresentLayout.Sprites)
                {
                    if (sprite.Z != 0)
                    {
                        continue;
                    }

                    minX = Math.Min(minX, sprite.X - sprite.ScaleX);
                    minY = Math.Min(minY, sprite.Y - sprite.ScaleY);

                    maxX = Math.Max(maxX, sprite.X + sprite.ScaleX);
                    maxY = Math.Max(maxY, sprite.Y + sprite.ScaleY);
                }

                presentBottomLeft = new Vector2(minX, minY);
                presentTopRight = new Vector2(maxX, maxY);
            }

            if (PastLayout != null && PastLayout.Sprites.Count > 0)
            {
                PastLayout.Sprites.SortZInsertionDescending();
                float minX = 0, minY = 0, maxX = 0, maxY = 0;
                foreach (Sprite sprite in PastLayout.Sprites)
                {
                    if (sprite.Z != 0)
                    {
                        continue;
                    }

                    minX = Math.Min(minX, sprite.X - sprite.ScaleX);
                    minY = Math.Min(minY, sprite.Y - sprite.ScaleY);

                    maxX = Math.Max(maxX, sprite.X + sprite.ScaleX);
                    maxY = Math.Max(maxY, sprite.Y + sprite.ScaleY);
                }

                pastBottomLeft = new Vector2(minX, minY);
                pastTopRight = new Vector2(maxX, maxY);
            }

            if (PastLayout == null && PresentLayout == null)
            {
                throw new Exception("No Level Layout loaded!");
            }
        }

        public void ChangeTime()
        {
            if (time == WorldTime.Past)
            {
                time = WorldTime.Present;

                foreach (Body body in collisionBodyPast)
                {
                    body.Enabled = false;
                }
                foreach (Body body in collisionBodyPresent)
                {
                    body.Enabled = true;
                }

            }
            else
            {
                time = WorldTime.Past;

                foreach (Body body in collisionBodyPresent)
                {
                    body.Enabled = false;
                }
                foreach (Body body in collisionBodyPast)
                {
                    body.Enabled = true;
                }
            }
            OnTimeChanged.Invoke(time);

            updateTimeFx();

            if (time == WorldTime.Present)
            {
                PresentLayout.Visible = true;
                if (PastLayout != null)
                {
                    PastLayout.Visible = false;
                }

                SpriteManager.Camera.SetBordersAtZ(presentBottomLeft.X, presentBottomLeft.Y, presentTopRight.X, presentTopRight.Y, 0f);

            }
            else
            {
                if (PresentLayout != null)
                {
                    PresentLayout.Visible = false;
                }
                PastLayout.Visible = true;
                SpriteManager.Camera.SetBordersAtZ(pastBottomLeft.X, pastBottomLeft.Y, pastTopRight.X, pastTopRight.Y, 0f);
            }

        }

        private void updateTimeFx()
        {
            if (currentTimeFx != null)
            {
                removeEffect(currentTimeFx);
            }

            if (time == WorldTime.Past)
            {
                currentTimeFx = new FxSunRays(float.MaxValue);
            }
            else
            {
                currentTimeFx = new FxFog(float.MaxValue);
            }

            addEffect(currentTimeFx);
        }


        public PositionedObject getObjectByName(string name)
        {
            PositionedObject returnValue = null;
            foreach (PositionedObject po in LevelObjects)
            {
                if (po.Name != null && po.Name.ToLower().Equals(name.ToLower()))
                {
                    returnValue = po;
                    break;
                }
            }
            return returnValue;
        }

        public void AdvanceLevel()
        {
            CurrentState = new StateLevelFinished(this, HeroInstance);

        }

        void CustomActivity(bool firstTimeCalled)
        {
            if (firstTimeCalled)
            {
                firstActivity();
            }

            GameState state = CurrentState;
            for (int i = levelFx.Count - 1; i >= 0; --i)
            {
                if (levelFx[i].Finished)
                {
                    levelFx[i].Stop();
                    levelFx.RemoveAt(i);
                }
                else
                {
                    levelFx[i].Activity();
                }
            }
            state.Activity();
        }

        protected virtual void firstActivity()
        {
            addEffect(new FxColorTransition(1.0f, false, Color.Black)); //fade in
        }

        void CustomDestroy()
        {
            foreach (Fx effect in levelFx)
            {
                effect.Stop();
            }
        }

        static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        #endregion
    }
}
