/*
 * Activity runs once per frame. While the player is dying it only counts frames until GameOver.
 * Otherwise it reads input, then advances the timers, then picks the animation, and the three
 * steps share the attack, energy and velocity fields. Because input comes first, an attack started
 * this frame is counted by HandleTimers in the same call and is shown at once by HandleAnimation.
 * Enemies and levels read its state through the public properties and change it only through
 * TakeDamage, AddLife, AddEnergy, RepositionAt and the collision flags.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Input;
using FlatRedBall.Math.Geometry;
using FRBCytelor.DataTypes;
using FRBCytelor.Sprites;

namespace FRBCytelor.Entities
{
    /// <summary>
    /// The player: reads pad 1 (arrows walk, A jumps, B attacks, X super jumps and Y super attacks,
    /// each super move costing energy), falls under gravity, and keeps its life and energy with the
    /// PlayerConstant and AbilityConstant tuning. Counters run in Activity calls, like the enemies'.
    /// The level decides collisions and sets CurrentCollision, CanMoveLeft and CanMoveRight.
    /// </summary>
    public class PlayerCharacter
    {
        /// <summary>
        /// This is applied as a constant downward YAcceleration of -600 until the player dies, at
        /// which point TakeDamage sets it to zero.
        /// </summary>
        const float Gravity = 600;
        const float MaxEnergy = 100;
        const float AttackReach = 40;
        /// <summary>
        /// Counted in Activity calls: after 60 calls in the Dying state, GameOver turns true.
        /// </summary>
        const int DyingTime = 60;

        Sprite characterSprite;
        Polygon collisionArea;
        Polygon collisionAreaAttack;

        /// <summary>
        /// Life starts full, so AddLife can never raise it above this starting value.
        /// </summary>
        float life = PlayerConstant.PlayerLife;
        float energy = PlayerConstant.PlayerEnergy;
        /// <summary>
        /// This keeps the value of the last attack started, even after the attack ends, so
        /// GetAttack returns the most recent strength, normal or super.
        /// </summary>
        float attackValue = PlayerConstant.PlayerAttack;
        int attackTime;
        int invincibleTime;
        int recoverTime;
        int dyingTime;
        bool attack;
        bool invincible;
        bool gameOver;

        Enumerator.CharacterState currentState = Enumerator.CharacterState.Standing;
        Enumerator.CollisionType currentCollision = Enumerator.CollisionType.None;
        Enumerator.Direction direction = Enumerator.Direction.Right;

        public PlayerCharacter()
        {
            CreateAnimation();
            collisionArea = PolygonHelper.PolygonFactory(20, 40);
            // Both polygons are passed to the sprite through SetCollision, and the attack
            // polygon's RelativeX is later flipped to the facing side.
            characterSprite.SetCollision(collisionArea);
            collisionArea.Visible = GameConstant.DEBUG;
            collisionAreaAttack = PolygonHelper.PolygonFactory(AttackReach / 2, 30);
            characterSprite.SetCollision(collisionAreaAttack);
            // The attack area starts AttackReach to the right of the sprite because the player
            // starts out facing right.
            collisionAreaAttack.RelativeX = AttackReach;
            collisionAreaAttack.Visible = GameConstant.DEBUG;

            characterSprite.X = 100;
            characterSprite.Y = GameConstant.HalfHeight;
            characterSprite.YAcceleration = -Gravity;
            // RealCollision starts true but is not read anywhere in this class.
            CanMoveLeft = CanMoveRight = RealCollision = true;
        }

        public Sprite CharacterSprite { get { return characterSprite; } }
        public Polygon CollisionArea { get { return collisionArea; } }
        public Polygon CollisionAreaAttack { get { return collisionAreaAttack; } }
        public float Life { get { return life; } }
        public float Energy { get { return energy; } }
        public bool GameOver { get { return gameOver; } }
        public bool Attack { get { return attack; } }
        public bool Invincible { get { return invincible; } }
        public Enumerator.CharacterState CurrentState { get { return currentState; } }
        public Enumerator.Direction Direction { get { return direction; } }
        public Enumerator.CollisionType CurrentCollision { get { return currentCollision; } set { currentCollision = value; } }
        public bool CanMoveLeft { get; set; }
        public bool CanMoveRight { get; set; }
        public bool RealCollision { get; set; }
        /// <summary>Above this upward speed a touch from above is not a landing.</summary>
        public float Limit { get { return PlayerConstant.PlayerLimit; } }
        /// <summary>
        /// A release brings the speed to exactly zero, because the slide is clamped at 0 rather
        /// than overshooting past it.
        /// </summary>
        public bool Stopped { get { return characterSprite.XVelocity == 0; } }
        /// <summary>Whether the X (super jump) and Y (super attack) abilities have the energy they cost.</summary>
        public bool AbilityButtonX { get { return energy >= AbilityConstant.SuperJumpEnergy; } }
        public bool AbilityButtonY { get { return energy >= AbilityConstant.SuperAttackEnergy; } }

        public void Activity()
        {
            // While dying, input, timers and animation all stop. TakeDamage has already zeroed the
            // velocity and gravity, so the sprite stays where it died.
            if (currentState == Enumerator.CharacterState.Dying)
            {
                if (++dyingTime >= DyingTime) gameOver = true;
                return;
            }
            bool standing = currentCollision == Enumerator.CollisionType.Scene;
            // Only downward speed is cleared on the ground. A jump velocity set later in this same
            // call is kept, so the player can still leave the ground this frame.
            if (standing && characterSprite.YVelocity < 0) characterSprite.YVelocity = 0;
            HandleGameInput(standing);
            HandleTimers();
            HandleAnimation(standing);
        }

        void HandleGameInput(bool standing)
        {
            Xbox360GamePad pad = InputManager.Xbox360GamePads[0];
            // A stick push counts only past half deflection. For example, X = -0.3 does not count
            // as left, while -0.6 does.
            bool left = pad.ButtonDown(Xbox360GamePad.Button.DPadLeft) || pad.LeftStick.Position.X < -0.5f;
            bool right = pad.ButtonDown(Xbox360GamePad.Button.DPadRight) || pad.LeftStick.Position.X > 0.5f;
            // In the air the player steers with PlayerMovimentLimitControl of the ground speed-up.
            float speedUp = PlayerConstant.PlayerImproveSpeed * (standing ? 1 : PlayerConstant.PlayerMovimentLimitControl);
            float x = characterSprite.XVelocity;
            // When left and right are both held, neither branch applies and the player slides as
            // if both were released.
            if (left && !right)
            {
                direction = Enumerator.Direction.Left;
                // The speed rises by speedUp each frame down to -PlayerLimit. If the level sets
                // CanMoveLeft false, the speed drops straight to 0 instead.
                x = CanMoveLeft ? System.Math.Max(x - speedUp, -PlayerConstant.PlayerLimit) : 0;
            }
            else if (right && !left)
            {
                direction = Enumerator.Direction.Right;
                x = CanMoveRight ? System.Math.Min(x + speedUp, PlayerConstant.PlayerLimit) : 0;
            }
            else
            {
                // Released: slide to a stop.
                x = x > 0 ? System.Math.Max(0, x - PlayerConstant.PlayerSlideMove) : System.Math.Min(0, x + PlayerConstant.PlayerSlideMove);
            }
            characterSprite.XVelocity = x;

            // A and X share the standing check, and A wins when both are pressed in the same
            // frame. X costs energy only when AbilityButtonX holds, which means energy is at least
            // SuperJumpEnergy.
            if (standing && pad.ButtonPushed(Xbox360GamePad.Button.A))
            {
                characterSprite.YVelocity = PlayerConstant.PlayerJump;
            }
            else if (standing && pad.ButtonPushed(Xbox360GamePad.Button.X) && AbilityButtonX)
            {
                energy -= AbilityConstant.SuperJumpEnergy;
                characterSprite.YVelocity = AbilityConstant.SuperJumpValue;
            }
            // A new attack cannot start while one is running. B wins over Y when both are pressed,
            // and Y costs energy only when AbilityButtonY holds.
            if (!attack && pad.ButtonPushed(Xbox360GamePad.Button.B))
            {
                StartAttack(PlayerConstant.PlayerAttack);
            }
            else if (!attack && pad.ButtonPushed(Xbox360GamePad.Button.Y) && AbilityButtonY)
            {
                energy -= AbilityConstant.SuperAttackEnergy;
                StartAttack(AbilityConstant.SuperAttackValue);
            }
            // The attack area and the sprite flip follow the last direction pressed, so they keep
            // facing the same way while the player slides.
            collisionAreaAttack.RelativeX = direction == Enumerator.Direction.Right ? AttackReach : -AttackReach;
            characterSprite.FlipHorizontal = direction == Enumerator.Direction.Left;
        }

        void StartAttack(float value)
        {
            attack = true;
            attackValue = value;
            // Resetting the counter makes each attack last the full PlayerAttackAnimationDelay
            // calls, counting the frame it started on.
            attackTime = 0;
        }

        void HandleTimers()
        {
            // An attack started this frame is counted here at once, so attackTime reaches 1 within
            // the same Activity call.
            if (attack && ++attackTime >= PlayerConstant.PlayerAttackAnimationDelay) attack = false;
            if (invincible && ++invincibleTime >= PlayerConstant.InvincibleTime)
            {
                invincible = false;
                invincibleTime = 0;
            }
            // Energy regenerates on every call that is not a dying one, adding
            // PlayerAutoRecoverValue each PlayerAutoRecoverDelay calls, capped at MaxEnergy by
            // AddEnergy.
            if (++recoverTime >= PlayerConstant.PlayerAutoRecoverDelay)
            {
                recoverTime = 0;
                AddEnergy(PlayerConstant.PlayerAutoRecoverValue);
            }
        }

        void HandleAnimation(bool standing)
        {
            // The priority runs attack first, then in the air, then moving, then still. An attack
            // in mid-air therefore shows Attacking, not Jumping.
            if (attack) currentState = Enumerator.CharacterState.Attacking;
            else if (!standing) currentState = Enumerator.CharacterState.Jumping;
            else if (characterSprite.XVelocity != 0) currentState = Enumerator.CharacterState.Walking;
            else currentState = Enumerator.CharacterState.Standing;
            // This works because each chain is named after its state in Chain, so the state's name
            // always selects the matching chain.
            characterSprite.CurrentChainName = currentState.ToString();
        }

        void CreateAnimation()
        {
            // The sprite is created with the Standing chain, and the other four states are added
            // to it as named chains.
            characterSprite = SpriteManager.AddSprite(Chain(Enumerator.CharacterState.Standing));
            characterSprite.AnimationChains.Add(Chain(Enumerator.CharacterState.Walking));
            characterSprite.AnimationChains.Add(Chain(Enumerator.CharacterState.Jumping));
            characterSprite.AnimationChains.Add(Chain(Enumerator.CharacterState.Attacking));
            characterSprite.AnimationChains.Add(Chain(Enumerator.CharacterState.Dying));
            characterSprite.CurrentChainName = Enumerator.CharacterState.Standing.ToString();
            characterSprite.PixelSize = GameConstant.PixelSize;
        }

        static AnimationChain Chain(Enumerator.CharacterState state)
        {
            AnimationChain chain = new AnimationChain();
            chain.Name = state.ToString();
            // Each chain is a single 0.1-second frame loaded from Content/Image/Player/ followed
            // by the state name, through the Global content manager.
            chain.Add(new AnimationFrame("Content/Image/Player/" + state, 0.1f, "Global"));
            return chain;
        }

        public float GetAttack()
        {
            return attackValue;
        }

        /// <summary>A hit while invincible or dying does nothing; otherwise a grace period starts, or death.</summary>
        public void TakeDamage(float amount)
        {
            // A hit while dying or invincible is ignored, so it costs neither life nor a fresh
            // invincibility period.
            if (invincible || currentState == Enumerator.CharacterState.Dying) return;
            life -= amount;
            if (life <= 0)
            {
                // Life is clamped so that a hit larger than the remaining life leaves it at 0, not
                // below. For example, 10 life hit for 25 leaves 0.
                life = 0;
                currentState = Enumerator.CharacterState.Dying;
                characterSprite.CurrentChainName = currentState.ToString();
                // Stopping all motion freezes the player while the Dying chain plays and Activity
                // counts down to GameOver.
                characterSprite.Velocity = Microsoft.Xna.Framework.Vector3.Zero;
                characterSprite.YAcceleration = 0;
            }
            else
            {
                invincible = true;
                invincibleTime = 0;
            }
        }

        public void AddLife(float amount)
        {
            life = System.Math.Min(PlayerConstant.PlayerLife, life + amount);
        }

        public void AddEnergy(float amount)
        {
            // The cap is MaxEnergy (100), not the starting PlayerEnergy, so recovered energy can
            // rise above the amount the player started with.
            energy = System.Math.Min(MaxEnergy, energy + amount);
        }

        public void RepositionAt(int x, int y)
        {
            // The arguments are offsets, not a position. RepositionAt(10, 0) moves the player 10
            // units right of where it is now.
            characterSprite.X += x;
            characterSprite.Y += y;
        }

        public void Destroy()
        {
            // All three objects are removed from their managers together, so the body and attack
            // polygons do not outlive the sprite.
            SpriteManager.RemoveSprite(characterSprite);
            ShapeManager.Remove(collisionArea);
            ShapeManager.Remove(collisionAreaAttack);
        }
    }
}
