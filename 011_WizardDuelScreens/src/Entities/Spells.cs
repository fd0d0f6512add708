using Wizard_Duel.Entities;

namespace FlatRedBall_XNA
{
    /// <summary>
    /// A fireball. colliding is set while it still overlaps the wizard that cast it.
    /// </summary>
    public class Fireball : Entity
    {
        public Wizard owner;
        public bool colliding;

        public Fireball(string contentManagerName)
            : base(contentManagerName, "fireball.png", 0.02f, 0.5f)
        {
        }
    }

    public class Lightning : Entity
    {
        public Wizard owner;

        public Lightning(string contentManagerName)
            : base(contentManagerName, "lightning.png", 0.02f, 0.5f)
        {
        }
    }

    /// <summary>
    /// Its collision circle is the area in which it pulls shots.
    /// </summary>
    public class Attractor : Entity
    {
        public Wizard owner;

        public Attractor(string contentManagerName)
            : base(contentManagerName, "attractor.png", 0.02f, 5f)
        {
        }
    }

    public class Imp : Entity
    {
        public Wizard owner;

        public Imp(string contentManagerName)
            : base(contentManagerName, "imp.png", 0.02f, 1f)
        {
        }
    }
}
