/*
 * Turns CSV layout files under Content/Data into sprites loaded from Content/Image. Every sprite
 * is appended to the one SpriteList passed to the constructor, so the caller's list holds them.
 * Each Add method deserializes the rows into SpriteLocation records and builds one sprite per row
 * at that row's X, Y and Flip. AddBackground and the single-argument AddSprite also record the
 * first row's position as the root and add texture sizes to the screen width and height. The
 * polygon overloads instead attach a collision polygon to each sprite whose Text is not the None
 * collision type and return those polygons.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FRBCytelor.DataTypes;
using FRBCytelor.Entities;
using FRBCytelor.Sprites;

namespace FRBCytelor.Objects
{
    public class SceneObject
    {
        /// <summary>
        /// Shared with the caller: sprites are added to this list here and never removed.
        /// </summary>
        private SpriteList sprites;
        /// <summary>
        /// Running totals of every texture width and height added by AddBackground and
        /// AddSprite(string). They are sums, not a maximum, so two 800x600 images give 1600 by
        /// 1200.
        /// </summary>
        private int screenWidth;
        private int screenHeight;
        /// <summary>
        /// Position of the first CSV row from the latest AddBackground or AddSprite(string) call;
        /// each later call overwrites it.
        /// </summary>
        private float rootX;
        private float rootY;

        public SpriteList Sprites
        {
            get { return sprites;}
        }
        public int ScreenWidth
        {
            get {return screenWidth;}
        }
        public int ScreenHeight
        {
            get {return screenHeight;}
        }
        public float RootX
        {
            get { return rootX; }
        }
        public float RootY
        {
            get { return rootY; }
        }

        public SceneObject(SpriteList mSprites)
        {
            this.sprites = mSprites;
            this.screenWidth = 0;
            this.screenHeight = 0;
            this.rootX = 0;
            this.rootY = 0;
        }

        /// <summary>
        /// Returns one BackgroundLayer per row in file order, pairing each new sprite with that
        /// row's Layer number.
        /// </summary>
        public void AddBackground(string file, out List<BackgroundLayer> background)
        {
            background = new List<BackgroundLayer>();
            List<SpriteLocation> locations = new List<SpriteLocation>();
            FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(SpriteLocation), @"Content/Data/" + file, locations);

            // The file must hold at least one row, or reading locations[0] throws.
            rootX = locations[0].X;
            rootY = locations[0].Y;

            foreach (SpriteLocation location in locations)
            {
                Sprite sprite = SpriteHelper.SpriteFactory(@"Content/Image/" + location.Image, location.X, location.Y, location.Flip);
                sprites.Add(sprite);
                screenWidth += sprite.Texture.Width;
                screenHeight += sprite.Texture.Height;

                background.Add(new BackgroundLayer(sprite, location.Layer));
            }

        }

        /// <summary>
        /// Uses the same first-row root and size totals as AddBackground, without building layers.
        /// </summary>
        public void AddSprite(string file)
        {
            List<SpriteLocation> locations = new List<SpriteLocation>();
            FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(SpriteLocation), @"Content/Data/" + file, locations);

            rootX = locations[0].X;
            rootY = locations[0].Y;

            foreach (SpriteLocation location in locations)
            {
                Sprite sprite = SpriteHelper.SpriteFactory(@"Content/Image/" + location.Image, location.X, location.Y, location.Flip);
                sprites.Add(sprite);
                screenWidth += sprite.Texture.Width;
                screenHeight += sprite.Texture.Height;
            }
        }

        /// <summary>
        /// Each sprite is named from its row's Text, and the same Text decides collision. Rows
        /// whose Text equals the name of CollisionType.None get a sprite but no polygon.
        /// </summary>
        public void AddSprite(string file, out List<Polygon> polygons)
        {
            polygons = new List<Polygon>();
            List<SpriteLocation> locations = new List<SpriteLocation>();
            FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(SpriteLocation), @"Content/Data/" + file, locations);

            foreach (SpriteLocation location in locations)
            {
                Sprite sprite = SpriteHelper.SpriteFactory(@"Content/Image/" + location.Image, location.X, location.Y, location.Flip);
                sprite.Name = location.Text;
                sprites.Add(sprite);

                if (location.Text != Enumerator.CollisionType.None.ToString())
                {
                    Polygon polygon;
                    // CustomPolygon rows supply four explicit corner points. Other rows get a
                    // shape sized from half the texture; because the division is on integers, a
                    // 65x40 texture passes 32 and 20.
                    if(location.CustomPolygon)
                    {
                        polygon = PolygonHelper.PolygonFactory(location.x1, location.y1, location.x2, location.y2,
                                                               location.x3, location.y3, location.x4, location.y4);
                    }
                    else
                    {
                        polygon = PolygonHelper.PolygonFactory(sprite.Texture.Width / 2, sprite.Texture.Height / 2);
                    }

                    // Mirrors the points so the shape matches the flipped sprite.
                    if (location.Flip)
                    {
                        polygon.FlipRelativePointsHorizontally();
                    }
                    sprite.SetCollision(polygon);
                    // Visibility follows GameConstant.DEBUG, so the shapes are drawn only when
                    // that flag is set.
                    polygon.Visible = GameConstant.DEBUG;
                    polygons.Add(polygon);
                }
            }
        }
        /// <summary>
        /// Like the previous overload, except every polygon gets the caller's width and height
        /// whatever the texture size, and sprites are not named.
        /// </summary>
        public void AddSprite(string file, int width, int height, out List<Polygon> polygons)
        {
            polygons = new List<Polygon>();
            List<SpriteLocation> locations = new List<SpriteLocation>();
            FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(SpriteLocation), @"Content/Data/" + file, locations);

            foreach (SpriteLocation location in locations)
            {
                Sprite sprite = SpriteHelper.SpriteFactory(@"Content/Image/" + location.Image, location.X, location.Y, location.Flip);
                sprites.Add(sprite);

                if (location.Text != Enumerator.CollisionType.None.ToString())
                {
                    Polygon polygon = PolygonHelper.PolygonFactory(width, height);
                    if (location.Flip)
                    {
                        polygon.FlipRelativePointsHorizontally();
                    }
                    sprite.SetCollision(polygon);
                    polygon.Visible = GameConstant.DEBUG;
                    polygons.Add(polygon);
                }
            }
        }
        /// <summary>
        /// Returns two lists that stay index-aligned: dialogs[i] is the Text of the row whose
        /// polygon is polygons[i]. These polygons span the texture width and GameConstant.Height
        /// and are not flipped.
        /// </summary>
        public void AddSprite(string file, out List<Polygon> polygons, out List<string> dialogs)
        {
            polygons = new List<Polygon>();
            dialogs = new List<string>();
            List<SpriteLocation> locations = new List<SpriteLocation>();
            FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(SpriteLocation), @"Content/Data/" + file, locations);

            foreach (SpriteLocation location in locations)
            {
                Sprite sprite = SpriteHelper.SpriteFactory(@"Content/Image/" + location.Image, location.X, location.Y, location.Flip);
                sprites.Add(sprite);

                if (location.Text != Enumerator.CollisionType.None.ToString())
                {
                    Polygon polygon = PolygonHelper.PolygonFactory(sprite.Texture.Width, GameConstant.Height);
                    sprite.SetCollision(polygon);
                    polygon.Visible = GameConstant.DEBUG;
                    polygons.Add(polygon);
                    dialogs.Add(location.Text);
                }
            }
        }
    }
}
