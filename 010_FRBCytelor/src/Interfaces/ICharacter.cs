/*
 * Enemies share this contract. EnemyFactory builds each one, calls Initialize with the X, Y, Limit
 * and Rect values of its CSV row, adds its sprites to the level, and lists it so the level can
 * drive it by Activity, TakeDamage and Destroy.
 */
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FRBCytelor.DataTypes;

namespace FRBCytelor.Interfaces
{
    /// <summary>
    /// What the levels use of every enemy: set up, run each frame, hurt and remove.
    /// </summary>
    public interface ICharacter
    {
        Sprite CharacterSprite { get; }
        Polygon CollisionArea { get; }
        Enumerator.CharacterState CurrentState { get; set; }
        Enumerator.CollisionType CurrentCollision { get; set; }
        float Life { get; }
        bool Invincible { get; }
        float Limit { get; }
        Enumerator.Direction Direction { get; set; }
        Enumerator.EnemyType EnemyType { get; }
        bool Alive { get; }
        bool Attack { get; set; }

        /// <summary>
        /// EnemyFactory passes the row's Limit as area and its Rect as collision.
        /// </summary>
        void Initialize(float x, float y, float area, float collision);
        void Destroy();
        void Activity();
        void HandleGameInput();
        void HandleCollision();
        void HandleAnimation();
        void CreateAnimation();
        void CreateCollision();
        void HandleBehavior();
        void TakeDamage(float amount);
        void Killed();
    }
}
