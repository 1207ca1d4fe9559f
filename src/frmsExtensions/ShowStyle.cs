/*
 * Names two display modes, Normal and ListOnly, backed by the int values 0 and 1.
 */
namespace frmsExtensions
{
    public enum ShowStyle : int
    {
        Normal = 0,
        ListOnly = 1
    }
}
