using System;

namespace ElleRen.Commands
{
    /// <summary>
    /// Base class for commands
    /// </summary>
    public abstract class Command
    {
        private object parameter;
        /// <summary>
        /// Set only through the constructor, so the parameter is fixed for the command's lifetime.
        /// </summary>
        public object Parameter
        {
            get { return parameter; }
            private set { parameter = value; }
        }

        /// <summary>
        /// Gets whether the command is cumulative (e.g. style change activities).
        /// </summary>
        public virtual bool IsCumulative
        {
            get { return false; }
        }

        /// <summary>
        /// Date when the command was created.
        /// </summary>
        public DateTime CreationDate { get; private set; }

        public Command(object parameter)
        {
            this.parameter = parameter;
            this.CreationDate = DateTime.Now;
        }

        /// <summary>
        /// Gets whether the command can be cumulated with the specified command
        /// (e.g. a new style change command cumulated with existing style change command history item)
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        internal bool CanBeCumulatedWith(Command cmd)
        {
            // Merging needs the exact same runtime type; a subclass does not match its base.
            if (this.GetType() == cmd.GetType())
            {
                // The test is signed, so a cmd created before this one also passes. For example,
                // 10:00:00 then 10:00:02.5 gives 2.5 s and merges, but 10:00:03 does not.
                if (cmd.CreationDate.Subtract(this.CreationDate).TotalSeconds < 3)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Cumulates a command with the current command (for use e.g. with style changes)
        /// </summary>
        /// <param name="command"></param>
		internal virtual void CumulateWith(Command command)
		{
    		// Moving the timestamp forward makes the 3-second window slide. Changes 2 s apart keep
    		// merging into one undo step however long the run lasts.
    		this.CreationDate = command.CreationDate;
		}

		/// <summary>
		/// Method to encapsulate work.
		/// </summary>
		public abstract Command Execute();

		/// <summary>
		/// undo is abstract, because it has to be implemented.
		/// We later need to know when it wasn't (for macro commands)
		/// so we can't force subclasses to define work 
		/// and force it to do empty functions in cases where 
		/// no undo makes sense.
		/// </summary>
        public abstract void Undo();
		
        public abstract void Redo();
    }

    internal class ShowLayerCommand : Command
    {
        private Projecting.DiagramLayer layer;
        internal Projecting.DiagramLayer Layer
        {
            get { return layer; }
            private set { layer = value; }
        }

        public Projecting.Diagram Diagram
        {
            get { return (Projecting.Diagram)Parameter; }
        }

        public ShowLayerCommand(Projecting.Diagram diagram, Projecting.DiagramLayer layer)
            : base(diagram)
        {
            this.layer = layer;
        }

        public override Command Execute()
        {
            // Undo below always hides the layer, even if it was visible before Execute.
            layer.Visible = true;
            return this;
        }

        public override void Undo()
        {
            layer.Visible = false;
        }

        public override void Redo()
        {
            Execute();
        }
    }
    
    internal class DisableLayerCommand : Command
    {
    	private Projecting.DiagramLayer disabledLayer;
    	internal Projecting.DiagramLayer DisabledLayer {
    		get {return disabledLayer;}
    		private set {disabledLayer = value;}
    	}
    	
    	public Projecting.Diagram Diagram
        {
            get { return (Projecting.Diagram)Parameter; }
        }
    	
    	public DisableLayerCommand(Projecting.Diagram diagram, Projecting.DiagramLayer disabledLayer) : base(diagram)
    	{
    		this.disabledLayer = disabledLayer;
        }
    	
    	/// <summary>
    	/// Undo always re-enables the layer, whatever its state was before Execute.
    	/// </summary>
    	public override Command Execute()
    	{
    		disabledLayer.Enabled = false;
    		return this;
    	}
    	
    	public override void Undo()
    	{
    		disabledLayer.Enabled = true;
    	}
    	
        public override void Redo()
        {
        	Execute();
        }
    }
}
