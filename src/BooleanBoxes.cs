/*
 * Returns one of two shared boxed bool objects, so each true or false value maps to a single
 * object instance.
 */
namespace Quick_Diabete_2
{
    static class BooleanBoxes
    {
        internal static object Box(bool value)
        {
            if (value)
            {
                return TrueBox;
            }

            return FalseBox;
        }

        internal static object TrueBox = true;
        internal static object FalseBox = false;
    }
}
