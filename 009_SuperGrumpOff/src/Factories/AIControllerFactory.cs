using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    /// <summary>Hands a pooled AI controller back: it is marked unused (AIController.Destroy calls this with callDestroy false).</summary>
    public class AIControllerFactory
    {
        public static void MakeUnused(AIController objectToMakeUnused, bool callDestroy)
        {
            objectToMakeUnused.Used = false;
            if (callDestroy)
            {
                objectToMakeUnused.Destroy();
            }
        }
    }
}
