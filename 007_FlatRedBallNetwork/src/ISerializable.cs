/*
 * Contract for objects that write themselves to bytes and read back from a stream.
 */
#region Using
using System.IO;
#endregion

namespace FlatRedBall.Network
{
    interface ISerializable
    {
        byte[] Serialize();

        void Deserialize(MemoryStream ms);
    }
}
