using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Point = FlatRedBall.Math.Geometry.Point;

using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.NonGameObjects.CollisionShapes;

namespace Kill2Kill_Linedup.GameObjects.World
{
    /// <summary>
    /// A wall tile in the world. Types 1 to 4 are triangular (sloped) walls, any other type is a full wall.
    /// </summary>
    public class Wall : WorldObject
    {
        #region Declarations
        public readonly int iGridX; // Grid column of the wall
        public readonly int iGridY; // Grid row of the wall
        private CollisionShapePolygon objBoundingPolygon; // Collision shape for triangular walls
        public readonly int iWallType; // Type of the wall
        /// <summary>
        /// The collision polygon of a triangular wall (null for a full wall).
        /// </summary>
        public CollisionShapePolygon objBoundingPolygon_
        {
            get { return objBoundingPolygon; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a wall at the given position.
        /// </summary>
        /// <param name="fX">The world X-coordinate of the wall.</param>
        /// <param name="fY">The world Y-coordinate of the wall.</param>
        /// <param name="AIWallType">The type of the wall (1 to 4 for triangular walls).</param>
        public Wall(scrGame AObjScrGame, float fX, float fY, int AIWallType)
            : base(AObjScrGame, fX, fY, 0.4416f, 0.4416f)
        {
            this.iWallType = AIWallType;

            if (AIWallType > 0 && AIWallType <= 4)
            { // Triangular wall
                Point[] arrPoints = null;
                if (AIWallType == 1)
                {
                    ChangeSprite(NonGameObjects.Info.objContent.texWorldWall1);
                    // The first point is repeated at the end to close the polygon. Corners come
                    // from the current X, Y and half-sizes, so the tile position must already be
                    // set by the base constructor.
                    arrPoints = new Point[] {
                        new Point(X - ScaleX, Y + ScaleY),
                        new Point(X + ScaleX, Y - ScaleY),
                        new Point(X - ScaleX, Y - ScaleY),
                        new Point(X - ScaleX, Y + ScaleY) };
                }
                else if (AIWallType == 2)
                {
                    ChangeSprite(NonGameObjects.Info.objContent.texWorldWall2);
                    arrPoints = new Point[] {
                        new Point(X - ScaleX, Y + ScaleY),
                        new Point(X + ScaleX, Y + ScaleY),
                        new Point(X - ScaleX, Y - ScaleY),
                        new Point(X - ScaleX, Y + ScaleY) };
                }
                else if (AIWallType == 3)
                {
                    ChangeSprite(NonGameObjects.Info.objContent.texWorldWall3);
                    arrPoints = new Point[] {
                        new Point(X - ScaleX, Y + ScaleY),
                        new Point(X + ScaleX, Y + ScaleY),
                        new Point(X + ScaleX, Y - ScaleY),
                        new Point(X - ScaleX, Y + ScaleY) };
                }
                else if (AIWallType == 4)
                {
                    ChangeSprite(NonGameObjects.Info.objContent.texWorldWall4);
                    arrPoints = new Point[] {
                        new Point(X + ScaleX, Y + ScaleY),
                        new Point(X + ScaleX, Y - ScaleY),
                        new Point(X - ScaleX, Y - ScaleY),
                        new Point(X + ScaleX, Y + ScaleY) };
                }
                objBoundingPolygon = new CollisionShapePolygon();
                objBoundingPolygon.Points = arrPoints;
                ShapeManager.AddPolygon(objBoundingPolygon);
                // The polygon is only for collision tests; the textured sprite is what gets drawn.
                objBoundingPolygon.Visible = false;
            }
            else
            { // Full wall
                ChangeSprite(NonGameObjects.Info.objContent.texWorldWall);
            }
            objBoundingBox.Visible = false;
            this.Z = -0.0095f;

            // Store the grid position of the wall
            iGridX = (int)objScrGame.objGridController_.PixelToGrid(fX, fY).X;
            iGridY = (int)objScrGame.objGridController_.PixelToGrid(fX, fY).Y;

            // Walls don't move, so they don't need to be updated every frame
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.RemoveSpriteOneWay(this);
        }
        #endregion

        #region Destroy
        public override void Destroy()
        {
            // Only sloped walls have a polygon; the null check covers full walls and a second
            // Destroy call.
            if (objBoundingPolygon != null)
            {
                ShapeManager.Remove(objBoundingPolygon);
                objBoundingPolygon = null;
            }
            base.Destroy();
        }
        #endregion
    }
}
