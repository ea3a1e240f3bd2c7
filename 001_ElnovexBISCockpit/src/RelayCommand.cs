/*
 * Wraps an execute delegate and an optional can-execute predicate as a WPF ICommand, so bound
 * controls can invoke plain methods.
 */
using System;
using System.Windows.Input;

namespace Elnovex.BISCockpit
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;     
        private readonly Predicate<object> _canExecute;    

        public RelayCommand(Action<object> execute) : this(execute, null) { }     
  
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)   
        {     
            // A missing execute delegate is rejected at construction, so Execute never has to
            // check for null.
            if (execute == null)     
                throw new ArgumentNullException("execute");     
            _execute = execute;     
            _canExecute = canExecute;     
        }     
       
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)     
        {     
            // With no predicate, the command is always enabled.
            return _canExecute == null || _canExecute(parameter);     
        }

        public event EventHandler CanExecuteChanged
        {
            // Forwards to CommandManager.RequerySuggested, so WPF re-queries CanExecute by itself
            // after input and focus changes. Nothing here raises the event manually.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
       
        public void Execute(object parameter)    
        {     
            // CanExecute is not checked here. The caller decides whether to check it first.
            _execute(parameter);     
        }     
    }
}
