using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Input;
using FlatRedBall.Utilities;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;

using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

using Kill2Kill_Linedup.GameObjects;
using Kill2Kill_Linedup.GameObjects.Characters;
using Kill2Kill_Linedup.GameObjects.World;
using Kill2Kill_Linedup.NonGameObjects;
using World = Kill2Kill_Linedup.GameObjects.World;


namespace Kill2Kill_Linedup.Screens
{
    public class scrGame : Screen
    {
        public const string strGAME_CONTENTMANAGER = "GameContentManager";

        private enum enuGameState
        {
            NotLoaded,
            Active,
            Paused,
            Unpausing,
            Ended
        }

        public enum enuDamageMode { SuddenDeath = 0, Normal, Rambo, Veteran };
        public enum enuHealthMode { Healthpacks, Recover, None};

        NonGameObjects.ShowFramerate objShowFramerate;
        List<IGameObject> lstGameObjects;
        FlatRedBall.SpriteList lstComplexWorldObjects;
        FlatRedBall.SpriteList lstWorldObjects;
        List<GameObjects.IUpdateable> lstUpdatables;

        World.Wall[,] arrWALL_Grid;

        public struct struPlayerInfo
        {
            public Player objPlayerObject;
            public int iKills;
            public int iDeaths;

            public struPlayerInfo(Player PlayerObject)
            {
                objPlayerObject = PlayerObject;
                iKills = 0;
                iDeaths = 0;
            }
        };
        struPlayerInfo[] arrPlayerInfos;
        public struPlayerInfo[] PlayerInfos_ { get { return arrPlayerInfos; } }

        public NonGameObjects.GridController objGridController_ { get { return objGridController; } }
        private NonGameObjects.GridController objGridController;

        private enuGameState currentGameState;

        System.Collections.ArrayList arrV_SpawnPoints;

        public static int iSettingFraglimit = 10;
        public static enuDamageMode SettingDamageMode = enuDamageMode.Normal;
        public static enuHealthMode SettingHealthMode = enuHealthMode.Healthpacks;
        int iFragLimit;
        public int FragLimit_ { get { return iFragLimit; } }

        enuDamageMode damageMode;
        public enuDamageMode damageMode_ { get { return damageMode; } }
        float fDamageFactor;
        public float DamageFactor_ { get { return fDamageFactor; } }

        enuHealthMode healthMode;
        public enuHealthMode HealthMode_ { get { return healthMode; } }

        Text objDebugText;

        public scrGame()
            :base(strGAME_CONTENTMANAGER)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            GuiManager.IsUIEnabled = false;
            GuiManager.Cursor.Visible = false;

            currentGameState = enuGameState.NotLoaded;

            iFragLimit = iSettingFraglimit;

            damageMode = SettingDamageMode;
            if( SettingDamageMode == enuDamageMode.SuddenDeath )
                fDamageFactor = 100;
            else if( SettingDamageMode == enuDamageMode.Normal )
                fDamageFactor = 1;
            else if( SettingDamageMode == enuDamageMode.Rambo )
                fDamageFactor = 0.5f;

            healthMode = SettingHealthMode;

            Info.objGame1.OriginalCamSave.SetCamera(SpriteManager.Camera);

            lstGameObjects = new List<IGameObject>();
            lstWorldObjects = new SpriteList();
            lstComplexWorldObjects = new SpriteList();
            lstUpdatables = new List<GameObjects.IUpdateable>();

            bool bIsLevelLoadingSuccessful = LoadLevel(Info.strLevelToLoad);
            if (!bIsLevelLoadingSuccessful)
            {
                Info.objGame1.GameExit();
                return;
            }

            currentGameState = enuGameState.Active;
        }

        public override void Destroy()
        {
            UnloadLevel();
            // Drops timers of this match (a pending frag limit, respawns) so none fires on the next screen
            Info.objTimerController.Reset();

            lstGameObjects = null;
            lstWorldObjects = null;
            lstComplexWorldObjects = null;
            lstUpdatables = null;

            base.Destroy();
        }

        public bool LoadLevel(string strLevelFile)
        {
            return LoadLevel(Info.objContent.LoadLevel(strLevelFile));
        }

        public bool LoadLevel(LevelData objLevelData)
        {
            try
            {
                objGridController = new NonGameObjects.GridController(this, objLevelData.iLevelWidth, objLevelData.iLevelHeight);

                arrWALL_Grid = new World.Wall[objGridController.iGridWidth_, objGridController.iGridHeight_];

                arrV_SpawnPoints = new System.Collections.ArrayList();

                foreach (LevelData.struWall objWallProperties in objLevelData.arrWalls)
                    AddWall(objWallProperties.iX, objWallProperties.iY, objWallProperties.iType);

                foreach (LevelData.struTile objTileProperties in objLevelData.arrTiles)
                {
                    if (objTileProperties.iLayer == 0)
                        objGridController.objBackgroundTiles.SetTile(objTileProperties.iX, objTileProperties.iY,
                                                                     objTileProperties.iTileX, objTileProperties.iTileY,
                                                                     objTileProperties.fRotation);
                    else if (objTileProperties.iLayer == 1)
                        objGridController.objForegroundTiles.SetTile(objTileProperties.iX, objTileProperties.iY,
                                                                     objTileProperties.iTileX, objTileProperties.iTileY,
                                                                     objTileProperties.fRotation);
                }

                foreach (LevelData.struLevelObject objLevelObjectProperties in objLevelData.arrLevelObjects)
                {
                    float fCorrection = 1.0222222f;
                    if (objLevelObjectProperties.strName == "SpawnPoint")
                    {
                        arrV_SpawnPoints.Add(new Vector2(objLevelObjectProperties.fX * fCorrection, objLevelObjectProperties.fY * fCorrection));
                    }
                    else if (objLevelObjectProperties.strName == "Health")
                    {
                        if( healthMode == enuHealthMode.Healthpacks && SettingDamageMode != enuDamageMode.SuddenDeath )
                            new World.PickupHealth(this, objLevelObjectProperties.fX * fCorrection, objLevelObjectProperties.fY * fCorrection, false);
                    }
                    else if (objLevelObjectProperties.strName == "Machinegun")
                        new World.PickupWeapon(this, objLevelObjectProperties.fX * fCorrection, objLevelObjectProperties.fY * fCorrection, 1, false);
                    else if (objLevelObjectProperties.strName == "Shotgun")
                        new World.PickupWeapon(this, objLevelObjectProperties.fX * fCorrection, objLevelObjectProperties.fY * fCorrection, 2, false);
                }

                arrPlayerInfos = new struPlayerInfo[2];
                arrPlayerInfos[0] = new struPlayerInfo(new Player1(this));
                arrPlayerInfos[1] = new struPlayerInfo(new Player2(this));

                objGridController.ChangeBackground(objLevelData.strBackgroundKey);

                return true;
            }
            catch (Exception err) { throw err; }
        }

        void AddWall(int iX, int iY, int iType)
        {
            Vector2 vecV2WallPosition = objGridController.GridToPixel(iX, iY);
            World.Wall objWall = new World.Wall(this, vecV2WallPosition.X, vecV2WallPosition.Y, iType);
            arrWALL_Grid[iX, iY] = objWall;
        }

        void UnloadLevel()
        {
            if (currentGameState == enuGameState.NotLoaded)
                return;
            try
            {
                currentGameState = enuGameState.Ended;

                IGameObject[] arrTemp = new IGameObject[lstGameObjects.Count];
                lstGameObjects.CopyTo(arrTemp);

                for (int i = 0; i < arrTemp.Length; i++)
                    arrTemp[i].Destroy();
            }
            catch (Exception err) { throw err; }
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            if (currentGameState == enuGameState.NotLoaded)
                return;
#if !XBOX360
            if (InputManager.Keyboard.KeyPushed(Keys.Escape) && currentGameState == enuGameState.Active)
            {
                ShowPauseMenu(false);
            }
#endif
            if( currentGameState == enuGameState.Unpausing )
            {
                currentGameState = enuGameState.Active;
            }

            if (currentGameState == enuGameState.Active)
            {
                for (int iComplexWorldObject = 0; iComplexWorldObject < lstComplexWorldObjects.Count; iComplexWorldObject++)
                {
                    ComplexWorldObject objCWO = (ComplexWorldObject)lstComplexWorldObjects[iComplexWorldObject];

                    objCWO.ForceBBoxUpdate();

                    Vector2 vecGridLowerLeftCorner;
                    NonGameObjects.CollisionShapes.ICollisionShape objCollisionShape;
                    if (objCWO.bDoLineCollisionCheck_)
                    {
                        NonGameObjects.CollisionShapes.CollisionShapeLine objCSL = new NonGameObjects.CollisionShapes.CollisionShapeLine();
                        objCSL.X = (objCWO.fXPrevious + objCWO.X) / 2;
                        objCSL.Y = (objCWO.fYPrevious + objCWO.Y) / 2;
                        objCSL.RelativePoint1 =  new Point3D(objCWO.fXPrevious - objCSL.X,  objCWO.fYPrevious - objCSL.Y);
                        objCSL.RelativePoint2 = new Point3D(objCWO.X - objCSL.X, objCWO.Y - objCSL.Y);

                        float fX = objCWO.fXPrevious <= objCWO.X ? objCWO.fXPrevious : objCWO.X;
                        float fY = objCWO.fYPrevious <= objCWO.Y ? objCWO.fYPrevious : objCWO.Y;
                        vecGridLowerLeftCorner = objGridController.PixelToGrid(fX, fY);

                        objCollisionShape = objCSL;
                    }
                    else
                    {
                        vecGridLowerLeftCorner = objGridController.PixelToGrid(objCWO.objBoundingBox_.X - objCWO.objBoundingBox_.ScaleX, objCWO.objBoundingBox_.Y - objCWO.objBoundingBox_.ScaleY);
                        objCollisionShape = objCWO.objBoundingBox_;
                    }
                    int iWallGridX = (int)vecGridLowerLeftCorner.X - 1;
                    int iWallGridY = (int)vecGridLowerLeftCorner.Y - 1;

                    float fHalfPixelPerUnit = Info.fMOVECOLLISIONSTEP;
                    if (objCWO.bDoPreciseCollisionCheck_)
                    {
                        if (objCWO.XVelocity != 0 || objCWO.YVelocity != 0)
                        {
                            if (objCWO.bDoLineCollisionCheck_)
                            {
                                bool bIsCWOAlreadyInCollision = (CollisionWithWall(objCollisionShape, iWallGridX, iWallGridY, objCWO.iBoundingBoxWidthInWalls_, objCWO.iBoundingBoxHeightInWalls_) != null);
                                if (!bIsCWOAlreadyInCollision)
                                {
                                    foreach (WorldObject worldObject in lstWorldObjects)
                                    {
                                        if (objCollisionShape.CollideAgainst(worldObject.objBoundingBox_) && !worldObject.Equals(objCWO))
                                        {
                                            bIsCWOAlreadyInCollision = true;
                                            break;
                                        }
                                    }
                                }

                                if (!bIsCWOAlreadyInCollision)
                                    continue;
                            }
                            float fXSpeedPerSeconds = objCWO.XVelocity * TimeManager.SecondDifference;
                            float fYSpeedPerSeconds = objCWO.YVelocity * TimeManager.SecondDifference;
                            
                            float fOverallVelocity = (float)System.Math.Sqrt(System.Math.Pow(fXSpeedPerSeconds, 2.0) + System.Math.Pow(fYSpeedPerSeconds, 2.0));
                            if (fOverallVelocity == 0)
                                fOverallVelocity = 0.1f;

                            float fXSpeedAdjustedForUpdating = fXSpeedPerSeconds / fOverallVelocity * fHalfPixelPerUnit;
                            float fYSpeedAdjustedForUpdating = fYSpeedPerSeconds / fOverallVelocity * fHalfPixelPerUnit;

                            int iNumberOfUpdates = (int)System.Math.Ceiling(fOverallVelocity / fHalfPixelPerUnit);
                            int iUpdatesDone = 0;

                            float fOldXPosition = objCWO.X;
                            float fOldYPosition = objCWO.Y;
                            objCWO.X = objCWO.fXPrevious;
                            objCWO.Y = objCWO.fYPrevious;

                            bool bDestroyMeSetToTrue = false;
                            while (!bDestroyMeSetToTrue)
                            {
                                objCWO.X += fXSpeedAdjustedForUpdating;
                                objCWO.Y += fYSpeedAdjustedForUpdating;
                                objCWO.ForceBBoxUpdate();

                                List<WorldObject> lstWorldObjectCollisions = CollisionWithWorldObject(objCWO.objBoundingBox_, objCWO);
                                if (lstWorldObjectCollisions != null)
                                {
                                    for (int iCollision = 0; iCollision < lstWorldObjectCollisions.Count; iCollision++)
                                    {
                                        objCWO.Collision(lstWorldObjectCollisions[iCollision]);
                                        if (objCWO.GetDestroyMe())
                                        {
                                            bDestroyMeSetToTrue = true;
                                            break;
                                        }
                                    }
                                }

                                if (!bDestroyMeSetToTrue)
                                {
                                    World.Wall objWall = CollisionWithWall(objCWO.objBoundingBox_, iWallGridX, iWallGridY, objCWO.iBoundingBoxWidthInWalls_, objCWO.iBoundingBoxHeightInWalls_);
                                    if (objWall != null)
                                    {
                                        objCWO.Collision(objWall);
                                        if (objCWO.GetDestroyMe())
                                        {
                                            bDestroyMeSetToTrue = true;
                                            break;
                                        }
                                    }
                                }
                                iUpdatesDone++;
                                if (!bDestroyMeSetToTrue && iUpdatesDone >= iNumberOfUpdates)
                                {
                                    objCWO.X = fOldXPosition;
                                    objCWO.Y = fOldYPosition;
                                    break;
                                }
                            }
                            continue;
                        }
                    }
                    
                    for (int iCheckingX = 0; iCheckingX < objCWO.iBoundingBoxWidthInWalls_; iCheckingX++)
                    {
                        for (int iCheckingY = 0; iCheckingY < objCWO.iBoundingBoxHeightInWalls_; iCheckingY++)
                        {
                            int iGridX = iWallGridX;
                            int iGridY = iWallGridY;

                            if (objCWO.X >= objCWO.fXPrevious)
                                iGridX += iCheckingX;
                            else
                                iGridX += objCWO.iBoundingBoxWidthInWalls_ - iCheckingX - 1;

                            if (objCWO.Y >= objCWO.fYPrevious)
                                iGridY += iCheckingY;
                            else
                                iGridY += objCWO.iBoundingBoxHeightInWalls_ - iCheckingY - 1;

                            if (CollisionWithWall(objCollisionShape, iGridX, iGridY) != null)
                                objCWO.Collision(arrWALL_Grid[iGridX, iGridY]);
                        }
                    }
                    foreach (WorldObject worldObject in lstWorldObjects)
                    {
                        if (objCollisionShape.CollideAgainst(worldObject.objBoundingBox_) && !worldObject.Equals(objCWO))
                        {
                            objCWO.Collision(worldObject);
                        }

                    }
                }

                {
                    GameObjects.IUpdateable[] arrTemp = new GameObjects.IUpdateable[lstUpdatables.Count];
                    lstUpdatables.CopyTo(arrTemp);

                    foreach (GameObjects.IUpdateable objIUpdateable in arrTemp)
                    {
                        if (objIUpdateable.GetDestroyMe())
                            objIUpdateable.Destroy();
                    }

                    arrTemp = new GameObjects.IUpdateable[lstUpdatables.Count];
                    lstUpdatables.CopyTo(arrTemp);

                    foreach (GameObjects.IUpdateable objIUpdateable in arrTemp)
                        objIUpdateable.Update();
                }
            }
        }

        /// <summary>
        /// Looks and returns all WorldObject's, that are colliding with the given ICollisionShape.
        /// If one of the collisionshapes is from the given ComplexWorldObject, it won't react,
        /// e.g. you can check if a hook is colliding with another object, but not with its shape
        /// or the shape of the player, that calls the function.
        /// </summary>
        /// <param name="objCollisionShape">the collisionshape, that can be from a WorldObject or just a random shape</param>
        /// <param name="objCWO">the ComplexWorldObject thats being checked for collisions</param>
        /// <returns>A list of of all WorldObject's that that are colliding with the collisionshape, but not if they are colliding with the collisionshape of the ComplexWorldObject</returns>
        public List<WorldObject> CollisionWithWorldObject(NonGameObjects.CollisionShapes.ICollisionShape objCollisionShape, ComplexWorldObject objCWO)
        {
            List<WorldObject> lstDesiredWorldObjects = null;
            foreach (WorldObject worldObject in lstWorldObjects)
            {
                if (objCollisionShape.CollideAgainst(worldObject.objBoundingBox_) && !worldObject.Equals(objCWO))
                {
                    if (lstDesiredWorldObjects == null)
                        lstDesiredWorldObjects = new List<WorldObject>();
                    lstDesiredWorldObjects.Add(worldObject);
                }
            }
            return lstDesiredWorldObjects;
        }

        public World.Wall CollisionWithWall(WorldObject objMyObject)
        {
            //build rectangle with coordinate system in pixels
            NonGameObjects.CollisionShapes.CollisionShapeRectangle objCollisionShape = objMyObject.objBoundingBox_;

            Vector2 vecGridLowerLeftCorner = objGridController.PixelToGrid(objCollisionShape.X - objCollisionShape.ScaleX, objCollisionShape.Y - objCollisionShape.ScaleY);
            
            return CollisionWithWall(objCollisionShape, (int)vecGridLowerLeftCorner.X - 1, (int)vecGridLowerLeftCorner.Y - 1, objMyObject.iBoundingBoxWidthInWalls_, objMyObject.iBoundingBoxHeightInWalls_);
        }
        public World.Wall CollisionWithWall(NonGameObjects.CollisionShapes.ICollisionShape objCollisionShape, int iLeftLowerCornerX, int iLeftLowerCornerY, int iWidthInWalls, int iHeightInWalls)
        {
            for (int iCheckingX = 0; iCheckingX < iWidthInWalls; iCheckingX++)
            {
                for (int iCheckingY = 0; iCheckingY < iHeightInWalls; iCheckingY++)
                {
                    World.Wall objWall = CollisionWithWall(objCollisionShape, iLeftLowerCornerX + iCheckingX, iLeftLowerCornerY + iCheckingY);

                    if (objWall != null)
                        return objWall;
                }
            }
            return null;
        }
        public World.Wall CollisionWithWall(NonGameObjects.CollisionShapes.ICollisionShape objCollisionShape, int iWallGridX, int iWallGridY)
        {
            if (iWallGridX < 0 || iWallGridX > objGridController.iGridWidth_ - 1 || iWallGridY < 0 || iWallGridY > objGridController.iGridHeight_ - 1)
                return null;

            World.Wall objWall = arrWALL_Grid[iWallGridX, iWallGridY];
            if (objWall != null)
            {
                if (objWall.objBoundingPolygon_ != null)
                {
                    if (objCollisionShape.CollideAgainst(objWall.objBoundingPolygon_))
                        return objWall;
                }
                else
                {
                    if (objCollisionShape.CollideAgainst(objWall.objBoundingBox_))
                        return objWall;
                }
            }
            return null;
        }
        //moves the complex world object up to the point, just before it collides with a wall
        public bool MoveToWall(ComplexWorldObject objCWO, World.Wall objWall)
        {
            float fOldX = objCWO.X;
            float fOldY = objCWO.Y;

            bool bCanMoveOnlyX;

            if (objCWO.XVelocity == 0)
            {
                bCanMoveOnlyX = true;
            }
            else
            {
                objCWO.Y = objCWO.fYPrevious;
                objCWO.ForceBBoxUpdate();
                bCanMoveOnlyX = CollisionWithWall(objCWO) == null; //can be neighbouring wall, this time
            }

            objCWO.X = objCWO.fXPrevious;
            objCWO.Y = fOldY;
            objCWO.ForceBBoxUpdate();
            bool bCanMoveOnlyY = CollisionWithWall(objCWO) == null; //can be neighbouring wall, this time

            if (bCanMoveOnlyX && bCanMoveOnlyY)
            {
                objCWO.X = objCWO.fXPrevious;
                objCWO.Y = objCWO.fYPrevious;
                objCWO.ForceBBoxUpdate();
                return MoveToWall(objCWO, objCWO.XVelocity, objCWO.YVelocity);
            }
            if (bCanMoveOnlyX)
            {
                objCWO.X = fOldX;
                objCWO.Y = objCWO.fYPrevious;
                objCWO.ForceBBoxUpdate();
                return MoveToWall(objCWO, 0, objCWO.YVelocity);
            }
            if (bCanMoveOnlyY)
            {
                if (!objCWO.bInAir_ && objWall.objBoundingPolygon_ != null)
                {
                    if (objCWO.fYPrevious == fOldY)
                    {
                        objCWO.X = objCWO.fXPrevious + (fOldX - objCWO.fXPrevious) * Info.fPLAYERRUNUPSPEEDFACTOR;
                        objCWO.Y = objCWO.fYPrevious + System.Math.Abs((fOldX - objCWO.fXPrevious) * Info.fPLAYERRUNUPSPEEDFACTOR);

                        objCWO.ForceBBoxUpdate();
                        objCWO.objBoundingBox_.Color = Microsoft.Xna.Framework.Color.Yellow;
                        if (CollisionWithWall(objCWO) == null)
                        {
                            MoveToWall(objCWO, 0, -30);
                            objCWO.objBoundingBox_.Color = Microsoft.Xna.Framework.Color.Green;
                            return true;
                        }
                        else
                        {
                            float fOldXR = objCWO.X;
                            objCWO.X = objCWO.fXPrevious;
                            objCWO.ForceBBoxUpdate();
                            MoveToWall(objCWO, objCWO.XVelocity, 0);
                            float fX = fOldXR - objCWO.X;
                            objCWO.Y += System.Math.Abs(fX) * -1;
                            if (CollisionWithWall(objCWO) == null)
                                return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                objCWO.X = objCWO.fXPrevious;
                objCWO.Y = fOldY;
                objCWO.ForceBBoxUpdate();
                return MoveToWall(objCWO, objCWO.XVelocity, 0);
            }
            if (!bCanMoveOnlyX && !bCanMoveOnlyY)
            {
                objCWO.X = objCWO.fXPrevious;
                objCWO.Y = objCWO.fYPrevious;
                objCWO.ForceBBoxUpdate();
                MoveToWall(objCWO, objCWO.XVelocity, 0);
                return MoveToWall(objCWO, 0, objCWO.YVelocity);
            }
            return false;
        }

        bool MoveToWall(ComplexWorldObject objCWO, float fXSpeed, float fYSpeed)
        {
            float fHalfPixelPerUnit = Info.fMOVECOLLISIONSTEP;

            fXSpeed *= TimeManager.SecondDifference;
            fYSpeed *= TimeManager.SecondDifference;
            float fOverallVelocity = (float)System.Math.Sqrt(System.Math.Pow(fXSpeed, 2.0) + System.Math.Pow(fYSpeed, 2.0));
            if (fOverallVelocity == 0)
                fOverallVelocity = 0.1f;

            float fXSpeedAdjustedForUpdating = fXSpeed / fOverallVelocity * fHalfPixelPerUnit;
            float fYSpeedAdjustedForUpdating = fYSpeed / fOverallVelocity * fHalfPixelPerUnit;

            int iNumberOfUpdates = (int)System.Math.Ceiling(fOverallVelocity / fHalfPixelPerUnit);
            int iUpdatesDone = 0;

            if (fXSpeedAdjustedForUpdating == 0 && fYSpeedAdjustedForUpdating == 0)
                return false;
            while (CollisionWithWall(objCWO) == null)
            {
                objCWO.X += fXSpeedAdjustedForUpdating;
                objCWO.Y += fYSpeedAdjustedForUpdating;
                objCWO.ForceBBoxUpdate();
                iUpdatesDone++;
                if (iUpdatesDone >= iNumberOfUpdates)
                    return false;
            }

            objCWO.X -= fXSpeedAdjustedForUpdating;
            objCWO.Y -= fYSpeedAdjustedForUpdating;
            objCWO.ForceBBoxUpdate();

            return true;
        }

        public int DetermineCollisionSide(World.Wall objWall, Microsoft.Xna.Framework.Vector3 vecPointOfCollision, Microsoft.Xna.Framework.Vector3 vecObjectVeloctiy)
        {
            //how much of the the point of collision is "inside" of the wall, the higher, the more likely it is the point of collision
            float[] arrITested = new float[8];
            //value out of "arrITested" with the highest value is the index of the edge(and the side of the wall)
            //0 = right, 45 = rightUp, 90 = up, 135 = leftUp, 180 = left...

            int iSignOfXVeloctiy = (int)(vecObjectVeloctiy.X / ((vecObjectVeloctiy.X != 0) ? System.Math.Abs(vecObjectVeloctiy.X) : 1));
            int iSignOfYVeloctiy = (int)(vecObjectVeloctiy.Y / ((vecObjectVeloctiy.Y != 0) ? System.Math.Abs(vecObjectVeloctiy.Y) : 1));

            for (int i = 0; i < 8; i++)
            {
                arrITested[i] = -1;
                bool bXOrYgotTested = i % 2 == 0;
                if (bXOrYgotTested)
                {
                    if (i == 0 || i == 4)
                    {
                        //i = 0 => right side, i = 4 => left side
                        int iDirection = i == 0 ? 1 : -1;

                        if ((iDirection > 0 && (objWall.iWallType == 1 || objWall.iWallType == 2)) ||
                            (iDirection < 0 && (objWall.iWallType == 3 || objWall.iWallType == 4)))
                            continue;//an 'edge' of the wall cannot be pushed(left or right edge and the side of the wall wont let the player through)

                        int iXOtherSide = (int)(MathHelper.Clamp(objWall.iGridX + iDirection, 0, arrWALL_Grid.GetLength(0) - 1));
                        if (iSignOfXVeloctiy != 0 && iDirection * (iSignOfXVeloctiy / System.Math.Abs(iSignOfXVeloctiy)) <= 0 && //the object has to travel towards this side
                            arrWALL_Grid[iXOtherSide, objWall.iGridY] == null)//just have walls at the side where more be pushed
                            arrITested[i] = System.Math.Abs(vecPointOfCollision.X - objWall.X);
                    }
                    else
                    {//i = 2 => upper side, i = 6 => lower side
                        int iDirection = i == 2 ? 1 : -1;

                        if ((iDirection > 0 && (objWall.iWallType == 4 || objWall.iWallType == 1)) ||
                            (iDirection < 0 && (objWall.iWallType == 2 || objWall.iWallType == 3)))
                            continue;

                        int iYOtherSide = (int)(MathHelper.Clamp(objWall.iGridY + iDirection, 0, arrWALL_Grid.GetLength(1) - 1));
                        if (iSignOfYVeloctiy != 0 && iDirection * (iSignOfYVeloctiy / System.Math.Abs(iSignOfYVeloctiy)) <= 0 &&
                            arrWALL_Grid[objWall.iGridX, iYOtherSide] == null)//just have walls at the side where more be pushed
                            arrITested[i] = System.Math.Abs(vecPointOfCollision.Y - objWall.Y);
                    }
                }
                else
                {
                    if ((i != 1 || objWall.iWallType == 1) && (i != 3 || objWall.iWallType == 4) &&
                        (i != 5 || objWall.iWallType == 3) && (i != 7 || objWall.iWallType == 2))
                    {
                        FlatRedBall.Math.Geometry.Segment objSegmentFromCornerToCorner = new FlatRedBall.Math.Geometry.Segment(objWall.X, objWall.Y, objWall.X, objWall.Y);
                        if (i == 1)
                            objSegmentFromCornerToCorner = new FlatRedBall.Math.Geometry.Segment(objWall.X - objWall.ScaleX, objWall.Y + objWall.ScaleY, objWall.X + objWall.ScaleX, objWall.Y - objWall.ScaleY);
                        else if (i == 3)
                            objSegmentFromCornerToCorner = new FlatRedBall.Math.Geometry.Segment(objWall.X - objWall.ScaleX, objWall.Y - objWall.ScaleY, objWall.X + objWall.ScaleX, objWall.Y + objWall.ScaleY);
                        if (i == 5)
                            objSegmentFromCornerToCorner = new FlatRedBall.Math.Geometry.Segment(objWall.X + objWall.ScaleX, objWall.Y - objWall.ScaleY, objWall.X - objWall.ScaleX, objWall.Y + objWall.ScaleY);
                        if (i == 7)
                            objSegmentFromCornerToCorner = new FlatRedBall.Math.Geometry.Segment(objWall.X + objWall.ScaleX, objWall.Y + objWall.ScaleY, objWall.X - objWall.ScaleX, objWall.Y - objWall.ScaleY);

                        FlatRedBall.Math.Geometry.Point objPointOfCollisionPoint = new FlatRedBall.Math.Geometry.Point(ref vecPointOfCollision);
                        FlatRedBall.Math.Geometry.Point objPointOfCollisionPointOnSegment = objSegmentFromCornerToCorner.ClosestPointTo(objPointOfCollisionPoint);

                        //the distance between the point of collision and the closest point on the diagonal is used
                        arrITested[i] = (objWall.ScaleX - (float)FlatRedBall.Math.Geometry.Point.DistanceTo(objPointOfCollisionPoint, objPointOfCollisionPointOnSegment));
                    }
                }
            }

            float fHighestValueOfArray = -1;
            int iIndexOfHighestValue = 0;
            for (int i = 0; i < 8; i++)
            {
                if (arrITested[i] > fHighestValueOfArray)
                {
                    fHighestValueOfArray = arrITested[i];
                    iIndexOfHighestValue = i;
                }
            }
            return (iIndexOfHighestValue * 45);
        }

        public void ReportNewGameObject(IGameObject objGameObject)
        {
            lstGameObjects.Add(objGameObject);

            if (objGameObject is WorldObject && !(objGameObject is World.Wall))
            {
                lstWorldObjects.Add((WorldObject)objGameObject);
                if (objGameObject is ComplexWorldObject)
                    lstComplexWorldObjects.Add((ComplexWorldObject)objGameObject);
            }
            if (objGameObject is GameObjects.IUpdateable)
                lstUpdatables.Add((GameObjects.IUpdateable)objGameObject);
        }
        public void ReportDestroyGameObject(IGameObject objGameObject)
        {
            lstGameObjects.Remove(objGameObject);
            if (objGameObject is GameObjects.IUpdateable)
                lstUpdatables.Remove((GameObjects.IUpdateable)objGameObject);
        }

        public Vector2 GetSpawnPoint()
        {
            return GetSpawnPoint(-1);
        }
        public Vector2 GetSpawnPoint(int iSpawnPoint)
        {
            if (arrV_SpawnPoints.Count > 0)
            {
                if (iSpawnPoint < 0 || iSpawnPoint > arrV_SpawnPoints.Count - 1)
                    return (Vector2)arrV_SpawnPoints[FlatRedBallServices.Random.Next(arrV_SpawnPoints.Count)];
                return (Vector2)arrV_SpawnPoints[iSpawnPoint];
            }
            return new Vector2(0f, 0f);
        }

        public bool ReportKill(int iNumberOfReporter, int iNumberOfKiller)
        {
            arrPlayerInfos[iNumberOfReporter - 1].iDeaths++;
            if (iNumberOfReporter == iNumberOfKiller) //suicide
                arrPlayerInfos[iNumberOfReporter - 1].iKills--;
            else
            {
                arrPlayerInfos[iNumberOfKiller - 1].iKills++;

                if( healthMode == enuHealthMode.Recover)
                    arrPlayerInfos[iNumberOfKiller - 1].objPlayerObject.ScrGame_RecoverHealth();

                if (iFragLimit > 0 && arrPlayerInfos[iNumberOfKiller - 1].iKills == iFragLimit)
                {
                    Info.objTimerController.SubscribeTimer(new NonGameObjects.TimerController.delTimerFinished(FragLimitHit), 1.5f, false);
                    return false;
                }
            }
            return true;
        }
        void FragLimitHit()
        {
            ShowPauseMenu(true);
        }

        #region Pause Menu

        void PauseMenu_Resume(Screen objCallingScreen)
        {
            HidePauseMenu(objCallingScreen);
        }
        void PauseMenu_Restart(Screen objCallingScreen)
        {
            HidePauseMenu(objCallingScreen);
            currentGameState = enuGameState.Ended;
            MoveToScreen(typeof(scrGame).FullName);
        }
        void PauseMenu_Exit(Screen objCallingScreen)
        {
            HidePauseMenu(objCallingScreen);
            currentGameState = enuGameState.Ended;
            MoveToScreen(typeof(scrGameMenu).FullName); 
        }

        void ShowPauseMenu(bool bIsGameFinished)
        {
            currentGameState = enuGameState.Paused;

            Info.objTimerController.Pause();

            InstructionManager.PauseEngine();
            ScrPopupPauseMenu objPauseMenu = (ScrPopupPauseMenu)LoadPopup(typeof(ScrPopupPauseMenu).FullName, false);
            objPauseMenu.SetupPauseMenu(this, bIsGameFinished, new ScrPopupPauseMenu.CallBackFunction(PauseMenu_Resume),
                                                               new ScrPopupPauseMenu.CallBackFunction(PauseMenu_Restart),
                                                               new ScrPopupPauseMenu.CallBackFunction(PauseMenu_Exit));
        }

        void HidePauseMenu(Screen objPauseScreen)
        {
            objPauseScreen.IsActivityFinished = true;
            currentGameState = enuGameState.Unpausing;

            InstructionManager.UnpauseEngine();
            Info.objTimerController.Unpause();
        }
        #endregion Pause Menu
    }
}
