// Stand-in for the program's hidden strings, which are not part of this source. It decodes
// nothing and holds no text: each id comes back as its own number, so hidden strings stay
// distinct and comparisons between them hold. The ids that the code hands to a file dialog's
// Filter come back in the shape a filter needs ("<number>|*.*"), and the search pattern of the
// open-files folder walk comes back as "*" (every file).
public static class ResourceStrings
{
    private static readonly int[] filterIds = { 397104477, 397111345, 397101105, 397101071, 397101566, 397101547, 397101088, 397103051 };

    public static string LookupString(int id)
    {
        if (id == 397102117)
        {
            return "*";
        }
        return System.Array.IndexOf(filterIds, id) >= 0 ? id + "|*.*" : id.ToString();
    }
}
