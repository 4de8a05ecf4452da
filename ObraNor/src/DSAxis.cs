/*
 * Selects which position axis, or all three, a bounds check compares.
 */
namespace ObraNor
{
    public enum DSAxis
    {
        X = 0,
        Y = 1,
        Z = 2,
        XYZ = 3
    }
}
