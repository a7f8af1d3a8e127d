// Stand-in for the maker's MessageLibrary string resources, which cannot be had here.
namespace MessageLibrary.Properties
{
    public static class Resources
    {
        public static string TasktrayTooltip => "Software Update Notification";

        public static string Open => "Open";

        public static string Exit => "Exit";
    }
}
