/*
 * A parameterless bool test, and an easing function mapping progress t to a float.
 */
namespace FendeNor.MatchEngine.Libs.AutoMotion.Scripts
{
    public delegate bool Predicate();
    public delegate float Easer(float t);
}
