/*
 * Entry point: runs a game session and disposes it when Run returns.
 */
namespace DraggoFury
{
    public static class Program
    {
        [System.STAThread]
        static void Main()
        {
            using (var g = new GameSession()) g.Run();
        }
    }
}
