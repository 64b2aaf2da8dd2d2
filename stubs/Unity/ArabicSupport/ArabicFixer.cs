// Stand-in for ArabicSupport's ArabicFixer: returns the text as given (nothing here renders glyphs, so nothing to shape).
namespace ArabicSupport
{
    public static class ArabicFixer
    {
        public static string Fix(string str) { return str; }
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers) { return str; }
    }
}
