/*
 * Declares the program's WPF Application subclass, which adds no members.
 */
using System.Windows;

namespace M4ConfigNamespace
{
    public class App : Application
    {
    }
}
