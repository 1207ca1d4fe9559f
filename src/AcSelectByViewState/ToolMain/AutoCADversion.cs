/*
 * Holds the AutoCAD release identifier as a compile-time string constant, so its value is copied
 * into every place that uses it.
 */
namespace AcSelectByViewState.ToolMain
{
    public static class AutoCADversion
    {
        public const string Version = "R19.000";
    }
}
