// Stand-in for Inventor and its COM helpers: no COM here, so Inventor is a plain object.
public static class Inventor { public static string FullFileName = ""; }

// Found before System.Runtime.InteropServices.Marshal: there is no COM object to release.
public static class Marshal { public static int ReleaseComObject(object o) => 0; }

namespace Finkit.ManicTime.Common.Win32.COM
{
    public static class MarshalEx
    {
        public static object GetActiveObject(string progId) => new { ActiveDocument = new { Inventor.FullFileName } };
    }

    public static class ReflectionDynamicWrapperExtension
    {
        public static dynamic unkt(object o) => o;
    }
}
