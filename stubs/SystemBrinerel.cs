// Stand-in for the start hook of an outside runtime that is not in this source and that no
// registry serves: Startup does nothing and may be called any number of times.
namespace lorveto
{
    internal static class SystemBrinerel
    {
        public static void Startup()
        {
        }
    }
}
