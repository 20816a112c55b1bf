/*
 * Declares an internal static class that has no members.
 */
namespace WpfApplication1
{
    static class Static_Functions
    {

    }
}
