// Stand-in for Interop.Shell32 (the Windows shell's type library). zzEPG calls nothing in it;
// only its start-up check needs a file of this name beside the exe.
namespace Shell32
{
    internal static class Marker
    {
    }
}
