/*
 * Declares an internal class with no members, so it holds no state or behavior.
 */
namespace M4ConfigNamespace.Commands
{
    class CommandLibrary
    {
    }
}
