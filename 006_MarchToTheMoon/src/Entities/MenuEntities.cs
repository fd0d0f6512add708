namespace MarchToTheMoon.Entities
{
    // Menu entities whose only use in the project is the loading of their static content at start
    // (CGSplashScreen, LoadingScreen); their art is not shipped, so there is nothing to load.

    public static class DifficultySelect { public static void LoadStaticContent(string contentManagerName) { } }

    public static class LevelSelectTile { public static void LoadStaticContent(string contentManagerName) { } }

    public static class CharacterSelect { public static void LoadStaticContent(string contentManagerName) { } }

    public static class SliderBar { public static void LoadStaticContent(string contentManagerName) { } }

    public static class ActSelect { public static void LoadStaticContent(string contentManagerName) { } }

    public static class OutfitSelect { public static void LoadStaticContent(string contentManagerName) { } }

    public static class OutfitSelectColor { public static void LoadStaticContent(string contentManagerName) { } }
}
