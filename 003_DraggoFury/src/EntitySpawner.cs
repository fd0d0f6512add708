/*
 * Creates entities of type T for an Enemy owner and tracks at most one live spawn. Spawn places
 * the new entity at the owner's position, moves it sideways based on the owner's chain name, and
 * lowers it unless it is a Witch. The entity's Destroyed event clears the reference and the
 * timestamp, so Update can spawn again.
 */
using System;
using FlatRedBall;

internal sealed class EntitySpawner<T> where T : Actor, new()
{
    private T spawned;
    private double spawnTime;
    private Enemy owner;
    private float? pendingOffset = null;

    public EntitySpawner(Enemy owner)
    {
        this.owner = owner;
    }

    public void Spawn()
    {
        spawned = owner.ParentScreen.CreateEntity<T>(owner.X, owner.Y, StringTable.Get(341905506));
        spawned.Destroyed += new EventHandler(OnSpawnedDestroyed);
        spawnTime = 0;

        // Width * 2 is computed in integers before dividing by 3f. For example, a width of 100
        // gives 200 / 3 ≈ 66.67.
        float offset = owner.GetVisual().Texture.Width * 2 / 3f;
        if (owner.CurrentChainName.Contains(StringTable.Get(341905519)))
            spawned.X += offset;
        else
            spawned.X -= offset;

        if (!(spawned is DraggoFury.Entities.Witch))
            spawned.Y -= owner.GetVisual().Texture.Height / 2;
    }

    public bool IsSpawnReady()
    {
        // Ready only when MarkSpawnTime has set a timestamp, more than one second has passed, the
        // owner's animation has stopped and no spawn is alive.
        return spawnTime > 0 &&
            TimeManager.CurrentTime - spawnTime > 1 &&
            !owner.GetVisual().Animate &&
            spawned == null;
    }

    public void Update()
    {
        if (owner.ShouldSpawn && spawned == null)
            Spawn();

        owner.AdvanceAnimation(1f);

        if (owner.GetVisual().CurrentFrameIndex == 0)
            owner.GetVisual().Animate = false;
    }

    public void MarkSpawnTime()
    {
        if (spawned == null && spawnTime == 0)
            spawnTime = TimeManager.CurrentTime;
    }

    private void OnSpawnedDestroyed(object sender, EventArgs e)
    {
        spawned = null;
        spawnTime = 0;
    }

    public void ReleaseTarget()
    {
        if (spawned != null)
            spawned.Destroyed -= new EventHandler(OnSpawnedDestroyed);
    }

    public void SpawnAndCount()
    {
        // Always creates a Gargoyle whatever T is, and does not store it, so it does not block
        // Spawn.
        owner.ParentScreen.CreateEntity<Gargoyle>(owner.X, owner.Y, StringTable.Get(341905506));
        Actor.SpawnedCount++;
    }
}
