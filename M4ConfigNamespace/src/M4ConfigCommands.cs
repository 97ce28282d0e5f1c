/*
 * Defines the application's routed commands and attaches them to the main window. The static
 * constructor runs on the first access to any member. It creates each RoutedCommand with its name,
 * owner type and any keyboard gesture, captures the current thread's dispatcher, and adds one
 * CommandBinding per command to Application.Current.MainWindow, pairing it with the matching
 * Execute and CanExecute handlers below. Menu items and other command sources get a command
 * through the public properties, and WPF routes their requests to the window's bindings.
 */
using System.Windows.Input;
using System.Windows;
using System.Windows.Threading;

namespace M4ConfigNamespace
{
    /// <summary>
    /// static class that holds the command codes for M4Config's functions.
    /// 
    /// Typically, these are not used in favor of the MenuItems' Click function.
    /// This allows the programmer to change ann MenuItem's command by calling
    /// 
    ///     menuItem.Command = command;
    /// </summary>
    public static class M4ConfigCommands
    {
        /// <summary>
        /// Reference to the Dispatch thread,
        /// initailized just after the app starts
        /// </summary>
        private static Dispatcher _dispatcher;


        #region RoutedCommand definitions

        /// <summary>
        /// Command to get configuration
        /// </summary>
        public static RoutedCommand GetConfiguration
        {
            // These getters only return the fields built in the static constructor; reading any of
            // them first triggers that constructor and, with it, the bindings on the main window.
            get { return getConfigCommand; }
        }
        /// <summary>
        /// Assigned once in the static constructor and never replaced.
        /// </summary>
        private static RoutedCommand getConfigCommand;
        
        /// <summary>
        /// Command to send configuration
        /// </summary>
        public static RoutedCommand SetConfiguration
        {
            get { return setConfigCommand; }
        }
        private static RoutedCommand setConfigCommand;

        /// <summary>
        /// Command to show authors of the software
        /// </summary>
        public static RoutedCommand About
        {
            get { return aboutCommand; }
        }
        private static RoutedCommand aboutCommand;

        /// <summary>
        /// Command to reset a device
        /// </summary>
        public static RoutedCommand Reset
        {
            get { return resetCommand; }
        }
        private static RoutedCommand resetCommand;

        /// <summary>
        /// Command to get a list of Magic Protocol devices
        /// </summary>
        public static RoutedCommand AutoDetect
        {
            get { return autoDetectCommand; }
        }
        private static RoutedCommand autoDetectCommand;

        /// <summary>
        /// Command to set the clock of a device
        /// </summary>
        public static RoutedCommand SetTime
        {
            get { return setTimeCommand; }
        }
        private static RoutedCommand setTimeCommand;

        /// <summary>
        /// Command to exit the program
        /// </summary>
        public static RoutedCommand Exit
        {
            get { return exitCommand; }
        }
        private static RoutedCommand exitCommand;

        /// <summary>
        /// Command to show the firmware versions of the attached device
        /// </summary>
        public static RoutedCommand FirmwareVersions
        {
            get { return firmwareVersionsCommand; }
        }
        private static RoutedCommand firmwareVersionsCommand;

        /// <summary>
        /// Command called when the "Update Firmware" menu item is clicked
        /// </summary>
        public static RoutedCommand UpdateFirmware
        {
            get { return updateFirmwareCommand; }
        }
        private static RoutedCommand updateFirmwareCommand;


        /// <summary>
        /// Construct all the RoutedCommands,
        /// or CommandBindings
        /// </summary>
        static M4ConfigCommands()
        {
            // The name and owner type identify the command. The gesture collection lets WPF's
            // command manager execute the command when that key is pressed while focus is inside
            // an element holding a binding for it, here the main window.
            aboutCommand     = new RoutedCommand(
                                    "About",
                                    typeof(M4ConfigWindow),
                                    new InputGestureCollection(new InputGesture[] { new KeyGesture(Key.F1) } ));
            getConfigCommand = new RoutedCommand(
                                    "GetConfiguration",
                                    typeof(M4ConfigWindow),
                                    new InputGestureCollection(new InputGesture[]{ new KeyGesture(Key.F2)} ));
            setConfigCommand = new RoutedCommand(
                                    "SetConfiguration",
                                    typeof(M4ConfigWindow),
                                    new InputGestureCollection(new InputGesture[] { new KeyGesture(Key.F7) }));
            // Reset uses F4; F3, F5 and F6 are not claimed by any command here.
            resetCommand     = new RoutedCommand(   
                                    "Reset",
                                    typeof(M4ConfigWindow),
                                    new InputGestureCollection(new InputGesture[] { new KeyGesture(Key.F4) }));
            // KeyGesture matching requires exactly these modifiers, so Ctrl+Shift+D does not
            // trigger AutoDetect.
            autoDetectCommand = new RoutedCommand(
                                    "AutoDetect",
                                    typeof(M4ConfigWindow),
                                    new InputGestureCollection(new InputGesture[] { new KeyGesture(Key.D, ModifierKeys.Control) }));
            setTimeCommand   = new RoutedCommand(
                                    "SetTime",
                                    typeof(M4ConfigWindow),
                                    new InputGestureCollection(new InputGesture[] { new KeyGesture(Key.T, ModifierKeys.Control) }));
            // These last three commands have no gesture, so they need a command source such as a
            // menu item, or a direct Execute call.
            exitCommand = new RoutedCommand(
                                    "Exit",
                                    typeof(M4ConfigWindow));
            firmwareVersionsCommand = new RoutedCommand(
                                    "FirmwareVersions",
                                    typeof(M4ConfigWindow));
            updateFirmwareCommand = new RoutedCommand(
                                    "UpdateFirmware",
                                    typeof(M4ConfigWindow));


            // Initialize dispatch queue
            _dispatcher = Dispatcher.CurrentDispatcher;

            // Add the command bindings.
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    getConfigCommand,
                    ExecuteGetConfigCommand,
                    CanExecuteGetConfigCommand)
            );
            // Like the binding just above, this needs Application.Current and its MainWindow to
            // exist when the class is first touched. A null there throws inside the static
            // constructor, which surfaces as a TypeInitializationException, and every later access
            // to the class throws again.
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    setConfigCommand,
                    ExecuteSetConfigCommand,
                    CanExecuteSetConfigCommand)
            );
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    aboutCommand,
                    ExecuteAboutCommand,
                    CanExecuteAboutCommand)
            );
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    resetCommand,
                    ExecuteResetCommand,
                    CanExecuteResetCommand)
            );
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    autoDetectCommand,
                    ExecuteAutoDetectCommand,
                    CanExecuteAutoDetectCommand)
            );
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    setTimeCommand,
                    ExecuteSetTimeCommand,
                    CanExecuteSetTimeCommand)
            );
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    exitCommand,
                    ExecuteExitCommand,
                    CanExecuteExitCommand)
            );
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    firmwareVersionsCommand,
                    ExecuteFirmwareVersionsCommand,
                    CanExecuteFirmwareVersionsCommand)
            );
            // The bindings live on the window instance, so a command raised in another window does
            // not route to these handlers, because that window's tree does not contain the main
            // window.
            Application.Current.MainWindow.CommandBindings.Add(
                new CommandBinding(
                    updateFirmwareCommand,
                    ExecuteUpdateFirmwareCommand,
                    CanExecuteUpdateFirmwareCommand)
            );
        }

        #endregion
        
        #region Command Execute/Can-Execute replies
        
        /// <summary>
        /// CanExecute handler for GetConfiguration. WPF calls it when commands are requeried and
        /// enables bound sources from e.CanExecute, which this body leaves as it arrived.
        /// </summary>
        public static void CanExecuteGetConfigCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
        
        }

        /// <summary>
        /// Runs when GetConfiguration executes through F2 or a bound source; sender is the main
        /// window, where the binding sits.
        /// </summary>
        public static void ExecuteGetConfigCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Queried for SetConfiguration the same way as the other CanExecute handlers; e is left
        /// untouched.
        /// </summary>
        public static void CanExecuteSetConfigCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Executed for SetConfiguration, reached by F7 or a bound source.
        /// </summary>
        public static void ExecuteSetConfigCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Answers CanExecute for About; nothing is set on e.
        /// </summary>
        public static void CanExecuteAboutCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Executed when About is invoked, including by F1 within the main window.
        /// </summary>
        public static void ExecuteAboutCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// CanExecute query for Reset; leaves e unchanged.
        /// </summary>
        public static void CanExecuteResetCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Executed for Reset, reached by F4 or a bound source.
        /// </summary>
        public static void ExecuteResetCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// CanExecute query for AutoDetect.
        /// </summary>
        public static void CanExecuteAutoDetectCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Executed for AutoDetect on Ctrl+D or from a bound source.
        /// </summary>
        public static void ExecuteAutoDetectCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// CanExecute query for SetTime.
        /// </summary>
        public static void CanExecuteSetTimeCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Executed for SetTime on Ctrl+T or from a bound source.
        /// </summary>
        public static void ExecuteSetTimeCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// CanExecute query for Exit, which WPF uses to decide whether Exit's sources are enabled.
        /// </summary>
        public static void CanExecuteExitCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Executed for Exit; with no gesture, it needs a command source or a direct Execute call.
        /// </summary>
        public static void ExecuteExitCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// CanExecute query for FirmwareVersions.
        /// </summary>
        public static void CanExecuteFirmwareVersionsCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Executed for FirmwareVersions; it has no gesture either.
        /// </summary>
        public static void ExecuteFirmwareVersionsCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// CanExecute query for UpdateFirmware.
        /// </summary>
        public static void CanExecuteUpdateFirmwareCommand(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Executed for UpdateFirmware, reachable without a gesture only through a command source
        /// or a direct Execute call.
        /// </summary>
        public static void ExecuteUpdateFirmwareCommand(
            object sender,
            ExecutedRoutedEventArgs e)
        {

        }

        #endregion
    }
}
