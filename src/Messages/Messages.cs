namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    
    
    /// <summary>
    /// Represents a message that can have an arbitrary number of arguments.
    /// </summary>
    public interface IMessageContext : IRawMessage
    {
        
        /// <summary>
        /// Returns child messages (messages having this instance as its context).
        /// </summary>
        System.Collections.Generic.IList<IRawMessage> Children
        {
            // Direct children only. AllChildren covers the deeper levels.
            get;
        }
        
        /// <summary>
        /// Return all children of a message by calling recursively all child messages.
        /// </summary>
        System.Collections.Generic.IEnumerable<IRawMessage> AllChildren
        {
            // Typed as IEnumerable, so walking it again repeats the traversal. Materialize it with
            // ToList() when it is read more than once.
            get;
        }
        
        /// <summary>
        /// Defines whether a message is to be removed when it has no child messages.
        /// </summary>
        bool RemoveIfEmpty
        {
            // Settable at any time. It is a flag on this context, separate from the explicit
            // RemoveEmptyMessageContexts call.
            get;
            set;
        }
        
        /// <summary>
        /// Returns the total number of all subordinated messages.
        /// </summary>
        int NumOfMessages
        {
            get;
        }
        
        /// <summary>
        /// Returns the number of subordinated messages with severity warning.
        /// </summary>
        int NumOfWarnings
        {
            get;
        }
        
        /// <summary>
        /// Returns the number of subordinated messages with severity error or higher.
        /// </summary>
        int NumOfErrors
        {
            // In Severity, Question = 6 lies numerically above SystemError = 5. If "error or
            // higher" is read as a numeric >= Severity.Error (3), Question messages count as
            // errors too.
            get;
        }
        
        /// <summary>
        /// Returns whether there are subordinated messages with severity error or higher.
        /// </summary>
        bool AnyError
        {
            get;
        }
        
        /// <summary>
        /// Returns whether there are warnings.
        /// </summary>
        bool AnyWarning
        {
            // Warnings are the single level Warning = 2. Error and above are counted separately by
            // NumOfErrors and AnyError.
            get;
        }
        
        /// <summary>
        /// Change the context of this instance.
        /// </summary>
        /// <returns> The owning message context.</returns>
        IMessageContext Continue();
        
        /// <summary>
        /// Submits this message.
        /// </summary>
        /// <returns>The submitted message context.</returns>
        IMessageContext Submit();
        
        /// <summary>
        /// Removes all child messages that do not have any child messages themself.
        /// </summary>
        void RemoveEmptyMessageContexts();
    }

    
    /// <summary>
    /// Types that can be used for a parameter list item of a raw message.
    /// </summary>
    public enum ParameterType
    {
        
        /// <summary>
        /// Number or string
        /// </summary>
        Parameter = 0,
        
        /// <summary>
        /// Link
        /// </summary>
        Link = 1,
    }
    
    /// <summary>
    /// Possible formats of standard dialogs that can be used with raw messages.
    /// </summary>
    public enum DialogFormat
    {
        
        /// <summary>
        /// Simple information dialog with %Close button.
        /// </summary>
        Close = 0,
        
        /// <summary>
        /// Simple information dialog with %OK button.
        /// </summary>
        OK = 1,
        
        /// <summary>
        /// Dialog with %OK and %Cancel pushbuttons.
        /// </summary>
        OkCancel = 2,
        
        /// <summary>
        /// Dialog with %Retry and %Cancel pushbuttons.
        /// </summary>
        RetryCancel = 3,
        
        /// <summary>
        /// Dialog with %Retry, %Ignore and %Abort pushbuttons.
        /// </summary>
        RetryIgnoreAbort = 4,
        
        /// <summary>
        /// Dialog with %Yes and %No pushbuttons.
        /// </summary>
        YesNo = 5,
        
        /// <summary>
        /// Dialog with %Yes, %No and %Cancel ]pushbuttons.
        /// </summary>
        YesNoCancel = 6,
        
        /// <summary>
        /// Uses the message dialog box of the WIN reader.
        /// </summary>
        LogFile = 7,
        
        /// <summary>
        /// Uses the message dialog box of the TestAutomationServer.
        /// </summary>
        LogView = 8,
    }
    
    /// <summary>
    /// Possible return codes of all dialogs.
    /// </summary>
    public enum DialogResultCode
    {
        
        /// <summary>
        /// No pushbutton in the dialog was clicked.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// %OK Pushbutton.
        /// </summary>
        OK = 1,
        
        /// <summary>
        /// %Cancel Pushbutton.
        /// </summary>
        Cancel = 2,
        
        /// <summary>
        /// %Abort Pushbutton.
        /// </summary>
        Abort = 3,
        
        /// <summary>
        /// %Retry Pushbutton.
        /// </summary>
        Retry = 4,
        
        /// <summary>
        /// %Ignore Pushbutton.
        /// </summary>
        Ignore = 5,
        
        /// <summary>
        /// %Yes Pushbutton.
        /// </summary>
        Yes = 6,
        
        /// <summary>
        /// %No Pushbutton.
        /// </summary>
        No = 7,
        
        /// <summary>
        /// %Close Pushbutton.
        /// </summary>
        Close = 100,
    }
    
    /// <summary>
    /// Possible severity levels of messages.
    /// </summary>
    public enum Severity
    {
        
        /// <summary>
        /// Information is intended to trace the interaction.
        /// </summary>
        Trace = 0,
        
        /// <summary>
        /// Information is of informational nature only.
        /// </summary>
        Info = 1,
        
        /// <summary>
        /// Warning indicates that there might be a problem.
        /// </summary>
        Warning = 2,
        
        /// <summary>
        /// Error indicates that there is a problem in the context of user input and mostly can be resolved by changing input.
        /// </summary>
        Error = 3,
        
        /// <summary>
        /// Severe error indicates that there is a problem in the context of the entire library and cannot be resolved by user input.
        /// </summary>
        SevereError = 4,
        
        /// <summary>
        /// System error indicates a fatal error within the system.
        /// </summary>
        SystemError = 5,
        
        /// <summary>
        /// Used for requesting information from the user.
        /// </summary>
        Question = 6,
    }
    
    /// <summary>
    /// Implementation of a raw message.
    /// </summary>
    public interface IRawMessage
    {

        /// <summary>
        /// Format of a standard dialog.
        /// </summary>
        DialogFormat DialogFormat
        {
            // An unset value is DialogFormat.Close (0). DialogFormat and DialogResultCode are
            // numbered differently: Close is 0 here, but DialogResultCode.Close is 100. Casting
            // one enum to the other therefore gives the wrong member.
            get;
            set;
        }
        
        /// <summary>
        /// Main component%on the ECU or T2C which triggers this call (only Diagnostic Service).
        /// </summary>
        int MainModuleNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// Message code which identifies the error.
        /// </summary>
        int MessageCode
        {
            // Plain int with no range fixed by this contract. Zero is what an unset field of this
            // type holds.
            get;
            set;
        }
        
        /// <summary>
        /// Name of the Diagnostic module that is specfied by its name, that contains the function that caused the message.
        /// </summary>
        string ModuleName
        {
            get;
            set;
        }
        
        /// <summary>
        /// Parameters of the message template.
        /// </summary>
        System.Collections.Generic.IList<IParameterListItem> Parameters
        {
            // Get-only list: the list instance stays fixed, and entries are added through it or
            // through AddParameter and AddFileParameter.
            get;
        }
        
        /// <summary>
        /// Severity of the message,
        /// </summary>
        Severity Severity
        {
            // An unset value is Severity.Trace (0), the lowest level.
            get;
            set;
        }
        
        /// <summary>
        /// Sub%component which triggers this call (only Diagnostic Service).
        /// </summary>
        int SubModuleNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// Optional message context.
        /// </summary>
        IMessageContext Context
        {
            // IMessageContext extends IRawMessage, so a context can itself have a Context.
            // Messages thus form a tree whose inner nodes are contexts.
            get;
            set;
        }
        
        /// <summary>
        /// Optional message text
        /// </summary>
        string TlMessageText
        {
            get;
            set;
        }
        
        /// <summary>
        /// Add a parameter of type ParameterListItem to the local parameters list.
        /// </summary>
        /// <param name="parameter">Parameter to be added.</param>
        void AddParameter(IParameterListItem parameter);
        
        /// <summary>
        /// Add a parameter of type ParameterListItem to the local parameters list created from a
        /// string value.
        /// </summary>
        /// <param name="value">Value to be added.</param>
        void AddParameter(string value);
        
        /// <summary>
        /// Add a parameter of type ParameterListItem to the parameters list created from a path
        /// string value.  
        /// </summary>
        /// <param name="fileName">Full path of the file to be added.</param>
        void AddFileParameter(string fileName);
        
        /// <summary>
        /// Submits this message.
        /// </summary>
        /// <returns>The submitted message context.</returns>
        IRawMessage Submit();
        
        /// <summary>
        /// Display standard message dialogs.
        /// </summary>
        /// <returns>Pressed button in the dialog.</returns>
        DialogResultCode Display();
    }

    
    /// <summary>
    /// Represents a parameter of the paremeters list.
    /// </summary>
    public interface IParameterListItem
    {
        
        /// <summary>
        /// Informative short description of the element that the parameter points at.
        /// </summary>
        string LinkInfo
        {
            get;
            set;
        }
        
        /// <summary>
        /// Type of parameter (currently link or parameter).
        /// </summary>
        ParameterType ParameterType
        {
            // Get-only, so the kind of a parameter cannot be changed after creation through this
            // interface. LinkInfo stays settable whatever the kind is.
            get;
        }
        
        /// <summary>
        /// Value of the parameter.
        /// </summary>
        object Value
        {
            // Typed as object, so numbers are boxed and readers must test the runtime type before
            // casting.
            get;
            set;
        }
    }
}
