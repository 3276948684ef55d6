/*
 * Wraps delegates as a WPF ICommand for the view models' buttons. The constructor that takes a
 * plain Action adapts it by ignoring the command parameter, and WPF re-asks CanExecute whenever
 * CommandManager raises RequerySuggested.
 */
using System;
using System.Windows.Input;

namespace ElveRel.Command
{
    /// <summary>
    /// Команда на делегате. Доступность команды перепроверяется
    /// через CommandManager WPF; без проверки команда доступна всегда.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public DelegateCommand(Action execute, Func<object, bool> canExecute)
            : this(parameter => execute(), canExecute)
        {
        }

        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Handlers go straight to CommandManager.RequerySuggested, so this class never raises the
        /// event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// Any parameter passed to the command is handed to the predicate unchanged.
        /// </summary>
        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);

        public void Execute(object parameter) => execute(parameter);
    }
}
