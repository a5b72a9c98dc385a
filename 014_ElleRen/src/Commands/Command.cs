using System;

namespace ElleRen.Commands
{
    /// <summary>
    /// Undoable action; Parameter is the object the command works on.
    /// </summary>
    public abstract class Command
    {
        #region Properties
        private object parameter;

        public object Parameter
        {
            get { return parameter; }
            private set { parameter = value; }
        }

        public virtual bool IsCumulative
        {
            get
            {
                return false;

            }
        }

         /// <summary>
         /// Creation time, used to merge fast repeated commands.
         /// </summary>
         public DateTime CreationDate
        {
            get ;
             private set;
        }
        #endregion

        #region Constructors/Destructors
        public Command(object parameter)
        {
            this.parameter = parameter;
            CreationDate = DateTime.Now;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Commands of the same type created less than 3 seconds apart can be merged; the argument
        /// should be the later one.
        /// </summary>
        public bool CanBeCumulatedWith(Command cmd)
        {
            if (this.GetType() == cmd.GetType())
            {
                if (cmd.CreationDate.Subtract(this.CreationDate).TotalSeconds < 3)
                {
                    return true;
                }
                else
                { 
                    return false; 
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the newer time, so a chain of edits each under 3 s apart keeps merging.
        /// </summary>
        public virtual void CumulateWith(Command command)
        {
            CreationDate = command.CreationDate;
        }

        public abstract Command Execute();
        public abstract void Undo();
        public abstract void Redo();
        #endregion


    }
}
