/*
 * Holds game-wide state as statics: the options, player, map and beavers objects created once at
 * type initialization, a shared random generator, and pause, escape, game-over and debug flags.
 */
namespace BeaverGame
{
  public static class GlobalData
  {
    public static GameOptions Options
    {
      get { return mOptions; }
    }

    public static Player Player
    {
      get { return mPlayer; }
    }

    public static Map Map
    {
      get { return mMap; }
    }

    public static Beavers Beavers
    {
      get { return mBeavers; }
    }

    public static System.Random RandomGenerator = new System.Random();
    public static bool Paused = false;
    public static bool EscapePressed = false;
    public static bool GameOver = false;
    public static bool Debug = false;

    private static GameOptions mOptions = new GameOptions();
    private static Player mPlayer = new Player();
    private static Map mMap = new Map();
    private static Beavers mBeavers = new Beavers();

    public class GameOptions
    {
      public readonly int ScreenWidth = 1280;
      public readonly int ScreenHeight = 720;
      public GameOptions()
      {
        // Rectangle takes left, right, bottom, top. Field initializers run before this body, so
        // ScreenWidth and ScreenHeight are already set.
        this.ScreenBound = new Rectangle(0, this.ScreenWidth, 0, this.ScreenHeight);

        int left = 100;
        int right = this.ScreenWidth - 100;
        int bottom = 125;
        int top = this.ScreenHeight - 200 + 75;

        // The border is rounded down to whole 75-unit cells. At 1280x720 the raw 1080 by 470
        // becomes 1050 by 450, giving BorderBound 100..1150 by 125..575.
        int redWidth = ((right - left) / 75) * 75;
        int redHeight = ((top - bottom) / 75) * 75;

        right = left + redWidth;
        top = bottom + redHeight;

        this.BorderBound = new Rectangle(left, right, bottom, top);
        // One cell wider on every side, giving 25..1225 by 50..650 at the default size.
        this.FlyBound = new Rectangle(left - 75, right + 75, bottom - 75, top + 75);
      }

      public readonly Rectangle ScreenBound, BorderBound, FlyBound;

      public class Rectangle
      {
        public readonly int Left, Right, Bottom, Top;

        public Rectangle(int left, int right, int bottom, int top)
        {
          this.Left = left;
          this.Right = right;
          this.Bottom = bottom;
          this.Top = top;
        }
      }
    }
  }
}
