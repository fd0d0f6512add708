// Stand-in for the FlatRedBall engine (see README): a sprite holds its texture, size, colour and
// animation; the SpriteManager advances its animation every frame. Nothing is drawn.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Math;

namespace FlatRedBall
{
    public partial class Sprite : PositionedObject, IVisible
    {
        Texture2D mTexture;
        float mTextureScale;
        float mPixelSize = -1;
        AnimationChainList mAnimationChains = new AnimationChainList();
        AnimationChain mCurrentChain;
        int mCurrentFrameIndex;

        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float ScaleXVelocity { get; set; }
        public float ScaleYVelocity { get; set; }
        public float Width { get => ScaleX * 2; set => ScaleX = value / 2; }
        public float Height { get => ScaleY * 2; set => ScaleY = value / 2; }
        public float Alpha { get; set; } = 1;
        public float Red { get; set; }
        public float Green { get; set; }
        public float Blue { get; set; }
        public float AlphaRate { get; set; }
        public float RedRate { get; set; }
        public float GreenRate { get; set; }
        public float BlueRate { get; set; }
        public ColorOperation ColorOperation { get; set; } = ColorOperation.Texture;
        public bool Visible { get; set; } = true;
        public bool AbsoluteVisible => Visible && (!(Parent is IVisible parent) || IgnoresParentVisibility || parent.AbsoluteVisible);
        IVisible IVisible.Parent => Parent as IVisible;
        public bool FlipHorizontal { get; set; }
        public bool FlipVertical { get; set; }
        public float LeftTextureCoordinate { get; set; }
        public float TopTextureCoordinate { get; set; }
        public float RightTextureCoordinate { get; set; } = 1;
        public float BottomTextureCoordinate { get; set; } = 1;
        public TextureAddressMode TextureAddressMode { get; set; }
        public Layer Layer { get; internal set; }
        public bool Animate { get; set; }
        public float AnimationSpeed { get; set; } = 1;
        public double TimeIntoAnimation { get; set; }
        public bool JustCycled { get; private set; }
        public bool JustChangedFrame { get; private set; }
        public bool UseAnimationRelativePosition { get; set; } = true;
        public bool IgnoreAnimationChainTextureFlip { get; set; }
        /// <summary>
        /// Nothing in this stub writes to these four vertices, so they stay at their default
        /// values. FlatRedBall fills them from the sprite's position, scale, colour and texture
        /// coordinates when it draws the sprite.
        /// </summary>
        public VertexPositionColorTexture[] Vertices { get; } = new VertexPositionColorTexture[4];
        public FlatRedBall.Math.Geometry.Circle CollisionCircle { get; private set; }

        public Sprite() { }

        public Texture2D Texture
        {
            get => mTexture;
            set { mTexture = value; UpdateScaleFromTexture(); }
        }

        /// <summary>When above 0, the sprite's scale follows its texture's pixel size times this.</summary>
        public float TextureScale
        {
            get => mTextureScale;
            set { mTextureScale = value; UpdateScaleFromTexture(); }
        }

        public float PixelSize
        {
            get => mPixelSize;
            set { mPixelSize = value; if (value > 0 && mTexture != null) { ScaleX = mTexture.Width * value; ScaleY = mTexture.Height * value; } }
        }

        void UpdateScaleFromTexture()
        {
            if (mTexture == null) return;
            if (mTextureScale > 0) { ScaleX = mTexture.Width * mTextureScale / 2f; ScaleY = mTexture.Height * mTextureScale / 2f; }
            else if (mPixelSize > 0) { ScaleX = mTexture.Width * mPixelSize; ScaleY = mTexture.Height * mPixelSize; }
        }

        public AnimationChainList AnimationChains
        {
            get => mAnimationChains;
            set
            {
                mAnimationChains = value;
                if (value != null && value.Count > 0 && (mCurrentChain == null || !value.Contains(mCurrentChain)))
                {
                    var byName = mCurrentChain == null ? null : value[mCurrentChain.Name];
                    SetAnimationChain(byName ?? value[0]);
                }
            }
        }

        public AnimationChain CurrentChain => mCurrentChain;

        /// <summary>Setting the name the sprite already plays does not restart the chain.</summary>
        public string CurrentChainName
        {
            get => mCurrentChain?.Name;
            set
            {
                if (mCurrentChain != null && mCurrentChain.Name == value) return;
                var chain = mAnimationChains?[value];
                if (chain != null) SetAnimationChain(chain);
            }
        }

        public void SetAnimationChain(AnimationChain chain) => SetAnimationChain(chain, 0);

        public void SetAnimationChain(AnimationChain chain, double timeIntoAnimation)
        {
            mCurrentChain = chain;
            Animate = true;
            TimeIntoAnimation = 0;
            mCurrentFrameIndex = 0;
            JustCycled = false;
            if (chain != null && mAnimationChains != null && !mAnimationChains.Contains(chain) && chain.Name != null && mAnimationChains[chain.Name] == null)
                mAnimationChains.Add(chain);
            if (timeIntoAnimation > 0) AdvanceTo(timeIntoAnimation);
            ApplyFrame();
        }

        public int CurrentFrameIndex
        {
            get => mCurrentFrameIndex;
            set
            {
                mCurrentFrameIndex = value;
                TimeIntoAnimation = 0;
                if (mCurrentChain != null)
                    for (int i = 0; i < value && i < mCurrentChain.Count; i++) TimeIntoAnimation += mCurrentChain[i].FrameLength;
                ApplyFrame();
            }
        }

        void ApplyFrame()
        {
            if (mCurrentChain == null || mCurrentChain.Count == 0) return;
            if (mCurrentFrameIndex >= mCurrentChain.Count) mCurrentFrameIndex = mCurrentChain.Count - 1;
            var frame = mCurrentChain[mCurrentFrameIndex];
            if (frame.Texture != null) Texture = frame.Texture;
            if (!IgnoreAnimationChainTextureFlip) { FlipHorizontal = frame.FlipHorizontal; FlipVertical = frame.FlipVertical; }
            LeftTextureCoordinate = frame.LeftCoordinate; RightTextureCoordinate = frame.RightCoordinate;
            TopTextureCoordinate = frame.TopCoordinate; BottomTextureCoordinate = frame.BottomCoordinate;
        }

        void AdvanceTo(double time)
        {
            double total = mCurrentChain.TotalLength;
            if (total <= 0) return;
            TimeIntoAnimation = time;
            if (TimeIntoAnimation >= total)
            {
                TimeIntoAnimation %= total;
                JustCycled = true;
            }
            double accumulated = 0;
            int index = 0;
            for (; index < mCurrentChain.Count - 1; index++)
            {
                accumulated += mCurrentChain[index].FrameLength;
                if (TimeIntoAnimation < accumulated) break;
            }
            JustChangedFrame = index != mCurrentFrameIndex;
            mCurrentFrameIndex = index;
        }

        /// <summary>Advances the current chain by the frame's time; JustCycled is true for the frame in which it wraps.</summary>
        public void AnimateSelf(double secondDifference)
        {
            JustCycled = false;
            JustChangedFrame = false;
            if (!Animate || mCurrentChain == null || mCurrentChain.Count == 0) return;
            AdvanceTo(TimeIntoAnimation + secondDifference * AnimationSpeed);
            if (JustChangedFrame || JustCycled) ApplyFrame();
        }

        public override void TimedActivity(float secondDifference, double secondDifferenceSquaredDividedByTwo, float secondsPassedLastFrame)
        {
            base.TimedActivity(secondDifference, secondDifferenceSquaredDividedByTwo, secondsPassedLastFrame);
            ScaleX += ScaleXVelocity * secondDifference;
            ScaleY += ScaleYVelocity * secondDifference;
            if (AlphaRate != 0) Alpha = MathHelper.Clamp(Alpha + AlphaRate * secondDifference, 0, 1);
            if (RedRate != 0) Red = MathHelper.Clamp(Red + RedRate * secondDifference, 0, 1);
            if (GreenRate != 0) Green = MathHelper.Clamp(Green + GreenRate * secondDifference, 0, 1);
            if (BlueRate != 0) Blue = MathHelper.Clamp(Blue + BlueRate * secondDifference, 0, 1);
            AnimateSelf(secondDifference);
        }

        /// <summary>
        /// Beyond the base pause, this stub halts and later restores only Animate and AlphaRate.
        /// ScaleXVelocity, ScaleYVelocity and the Red, Green and Blue rates keep running while
        /// paused, whereas FlatRedBall's sprite pause halts those as well.
        /// </summary>
        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            bool animate = Animate; float alphaRate = AlphaRate;
            instructions.Add(new DelegateInstruction(() => { Animate = animate; AlphaRate = alphaRate; }));
            Animate = false; AlphaRate = 0;
        }

        public void SetCollision(FlatRedBall.Math.Geometry.Polygon polygon) { polygon.AttachTo(this, false); }
        public void SetCollision(FlatRedBall.Math.Geometry.Circle circle) { CollisionCircle = circle; circle.AttachTo(this, false); }

        public Sprite Clone()
        {
            var clone = (Sprite)MemberwiseClone();
            clone.ResetCloneLists();
            return clone;
        }

        public override string ToString() => Name ?? "Sprite";
    }

    public class SpriteList : PositionedObjectList<Sprite>
    {
        /// <summary>In a placeholder scene, asking for a sprite by name makes a blank one and keeps it.</summary>
        internal Func<string, Sprite> MakeMissing;

        /// <summary>
        /// FlatRedBall returns null for a name the list does not hold. This stub does the same only
        /// when MakeMissing is null; otherwise it returns the sprite that MakeMissing creates.
        /// </summary>
        public new Sprite FindByName(string name)
        {
            var found = base.FindByName(name);
            if (found == null && MakeMissing != null) found = MakeMissing(name);
            return found;
        }

        /// <summary>In a placeholder scene, the next sprite by position is made blank at that ask too.</summary>
        public new Sprite this[int index]
        {
            // When MakeMissing is set, reading at an index equal to Count returns a newly made
            // sprite. A plain list, like FlatRedBall's, throws ArgumentOutOfRangeException there.
            // Any other index outside the list still throws here too.
            get => index == Count && MakeMissing != null ? MakeMissing(null) : base[index];
            set => base[index] = value;
        }

        public void SortZInsertionDescending()
        {
            var sorted = this.OrderByDescending(s => s.Z).ToList();
            for (int i = 0; i < sorted.Count; i++) this[i] = sorted[i];
        }
    }
}
