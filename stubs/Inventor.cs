// Stand-in for Inventor and its COM helpers.
public static class Inventor { public static string FullFileName = ""; }

// Found before InteropServices.Marshal; counts the releases.
public static class Marshal { public static int Released; public static int ReleaseComObject(object o) => ++Released; }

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
