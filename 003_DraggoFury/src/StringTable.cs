/// <summary>
/// The game's hidden string table. The table itself is not in the repository, so nothing is decoded:
/// each lookup gives the id itself as text, and names, texts and file paths that go through here show
/// their id instead of their real value (see README).
/// </summary>
public static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string bly(int id)
    {
        return Get(id);
    }
}
