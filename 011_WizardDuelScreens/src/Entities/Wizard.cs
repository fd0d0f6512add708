using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using Wizard_Duel.Entities;

namespace FlatRedBall_XNA
{
    /// <summary>
    /// A duelling wizard. GameScreen keeps its health, mana and the bars that follow them here.
    /// </summary>
    public class Wizard : Entity
    {
        public float health;
        public float healthbar;
        public float mana;
        public float manabar;

        public Polygon healthpol;
        public Point topLeftHealth;
        public Point topRightHealth;
        public Point bottomLeftHealth;
        public Point bottomRightHealth;
        public Text healthText;

        public Wizard(string contentManagerName, string textureFile, float pixelSize)
            : base(contentManagerName, textureFile, pixelSize, 1.5f)
        {
        }
    }
}
