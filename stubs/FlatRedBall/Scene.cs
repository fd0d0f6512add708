// Stand-in for the FlatRedBall engine (see README): scenes. Scene files (.scnx) are engine scenes and are
// not shipped: a scene loads as a blank placeholder, in which each sprite or text the code asks for by name
// is a blank one (a sprite with a blank one-frame chain), made at that ask and kept under that name.
using System;
using System.Linq;
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace FlatRedBall
{
    public class TextList : PositionedObjectList<Text>
    {
        internal Func<string, Text> MakeMissing;
        public new Text FindByName(string name) => base.FindByName(name) ?? MakeMissing?.Invoke(name);
    }

    public partial class Scene : INameable
    {
        public string Name { get; set; }
        public SpriteList Sprites { get; } = new SpriteList();
        public TextList Texts { get; } = new TextList();
        bool mAddedToManagers;
        Layer mLayer;
        bool mVisible = true;

        public Scene() { }

        /// <summary>
        /// The content manager name is ignored and no file is read, whereas FlatRedBall loads the
        /// .scnx file's sprites and texts through that content manager.
        /// </summary>
        public static Scene FromFile(string fileName, string contentManagerName)
        {
            var scene = new Scene { Name = fileName };
            scene.MakePlaceholder();
            return scene;
        }

        void MakePlaceholder()
        {
            Sprites.MakeMissing = name =>
            {
                var sprite = new Sprite { Name = name, Texture = Content.ContentLoader.BlankTexture, Visible = mVisible };
                // Its art is not shipped: a blank one-frame chain stands for its animation, not playing until asked.
                sprite.SetAnimationChain(new Graphics.Animation.AnimationChain { new Graphics.Animation.AnimationFrame { Texture = sprite.Texture } });
                sprite.Animate = false;
                Sprites.Add(sprite);
                if (mAddedToManagers) SpriteManager.AddToLayer(sprite, mLayer);
                return sprite;
            };
            Texts.MakeMissing = name =>
            {
                var text = new Text { Name = name, Visible = mVisible };
                Texts.Add(text);
                if (mAddedToManagers) TextManager.AddToLayer(text, mLayer);
                return text;
            };
        }

        public bool Visible
        {
            get => mVisible;
            set { mVisible = value; foreach (var s in Sprites) s.Visible = value; foreach (var t in Texts) t.Visible = value; }
        }

        public void AddToManagers() => AddToManagers(null);

        public void AddToManagers(Layer layer)
        {
            mAddedToManagers = true; mLayer = layer;
            foreach (var s in Sprites) SpriteManager.AddToLayer(s, layer);
            foreach (var t in Texts) TextManager.AddToLayer(t, layer);
        }

        public void RemoveFromManagers() => RemoveFromManagers(true);

        public void RemoveFromManagers(bool clearAssets)
        {
            mAddedToManagers = false;
            foreach (var s in Sprites.ToArray()) if (clearAssets) SpriteManager.RemoveSprite(s); else SpriteManager.RemoveSpriteOneWay(s);
            foreach (var t in Texts.ToArray()) if (clearAssets) TextManager.RemoveText(t); else TextManager.RemoveTextOneWay(t);
            if (clearAssets) { Sprites.Clear(); Texts.Clear(); }
        }

        public void ConvertToManuallyUpdated() { foreach (var s in Sprites) SpriteManager.ConvertToManuallyUpdated(s); }
        public void ManageAll() { }
        public void MakeOneWay() { Sprites.MakeOneWay(); Texts.MakeOneWay(); }

        public void AttachAllDetachedTo(PositionedObject parent, bool changeRelative)
        {
            foreach (var s in Sprites) if (s.Parent == null) s.AttachTo(parent, changeRelative);
            foreach (var t in Texts) if (t.Parent == null) t.AttachTo(parent, changeRelative);
        }

        public void AttachTo(PositionedObject parent, bool changeRelative) => AttachAllDetachedTo(parent, changeRelative);

        public void CopyAbsoluteToRelative()
        {
            foreach (var s in Sprites) s.CopyAbsoluteToRelative();
            foreach (var t in Texts) t.CopyAbsoluteToRelative();
        }

        public Scene Clone()
        {
            var clone = new Scene { Name = Name, mVisible = mVisible };
            clone.MakePlaceholder();
            foreach (var s in Sprites) clone.Sprites.Add(s.Clone());
            foreach (var t in Texts) { var text = (Text)t.MemberwiseCloneText(); clone.Texts.Add(text); }
            return clone;
        }
    }
}

namespace FlatRedBall.Graphics
{
    public partial class Text
    {
        internal Text MemberwiseCloneText() { var clone = (Text)MemberwiseClone(); clone.ResetCloneLists(); clone.Layer = null; return clone; }
    }
}

namespace FlatRedBall.ManagedSpriteGroups
{
    public class SpriteFrame : PositionedObject
    {
        /// <summary>
        /// In FlatRedBall this reports whether the sprite is one of the sprites that make up the
        /// frame, but in this stub it always gives false.
        /// </summary>
        public bool IsSpriteComponentOfThis(Sprite sprite) => false;
    }
}
