/*
 * Declares a single-method contract whose parameterless Report call returns nothing.
 */
namespace Moba.BuffCache
{
    public interface BCTouchInterface
    {
        void Report();
    }
}
