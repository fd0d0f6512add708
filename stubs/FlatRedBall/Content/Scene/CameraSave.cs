// Stand-in for the FlatRedBall engine (see README): a saved camera set-up, put back with SetCamera.
namespace FlatRedBall.Content.Scene
{
    public class CameraSave
    {
        public float X, Y, Z, OrthogonalWidth, OrthogonalHeight;
        public bool Orthogonal;

        public static CameraSave FromCamera(Camera camera) => new CameraSave
        {
            X = camera.X, Y = camera.Y, Z = camera.Z, Orthogonal = camera.Orthogonal,
            OrthogonalWidth = camera.OrthogonalWidth, OrthogonalHeight = camera.OrthogonalHeight
        };

        public void SetCamera(Camera camera)
        {
            camera.X = X; camera.Y = Y; camera.Z = Z; camera.Orthogonal = Orthogonal;
            camera.OrthogonalWidth = OrthogonalWidth; camera.OrthogonalHeight = OrthogonalHeight;
        }
    }
}
