// LevelSelectScreen imports these two namespaces; no type of them is used, so they stand empty.
namespace KinematicCharacter.TileCollision
{
}
