/*
 * Static factory that must get the level's object list through Initialize before CreateNew is
 * used. CreateNew builds a projectile, adds it to managers with no layer and stores it in that
 * list. Destroy drops the list, so later creations need a new Initialize.
 */
using EvnoTor.Entities;
using FlatRedBall.Math;

namespace EvnoTor.Factories
{
    /// <summary>Makes the level's shots and puts them into the level's object list.</summary>
    public static class ProjectileFactory
    {
        static PositionedObjectList<GameEntity> list;
        static string contentManagerName;

        public static void Initialize(PositionedObjectList<GameEntity> listFromScreen, string contentManager)
        {
            list = listFromScreen;
            contentManagerName = contentManager;
        }

        public static Projectile CreateNew()
        {
            var projectile = new Projectile(contentManagerName, false);
            projectile.AddToManagers(null);
            list.Add(projectile);
            return projectile;
        }

        public static void Destroy()
        {
            list = null;
        }
    }
}
