/*
 * A plain data record of a tile's name, collision flag and entity to create.
 */
namespace SuperGrumpOff.DataTypes
{
    public class TileMapInfo
    {
        public string Name;
        public bool HasCollision;
        public string EntityToCreate;
    }
}
