using System;
using System.Drawing;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents any node in communication message.
    /// </summary>
    [Serializable]
    public class UmlSequenceExpression
    {
        private string sequenceNumber;
        /// <summary>
        /// Gets or sets the number of this sequence.
        /// </summary>
        /// <value>The sequence number.</value>
        public string SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        private string message;
        /// <summary>
        /// Gets or sets the message for this sequence expression.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Neither constructor sets this, so it stays RectangleF.Empty until assigned.
        /// </summary>
        private RectangleF messageBounds;
        /// <summary>
        /// Gets or sets the message bounds.
        /// </summary>
        /// <value>The message bounds.</value>
        public RectangleF MessageBounds
        {
            get { return messageBounds; }
            set { messageBounds = value; }
        }

        /// <summary>
        /// Chooses the arrow in ToString, and is saved as the "reverse" attribute of each message
        /// element.
        /// </summary>
        private bool isReverseDirection;
        /// <summary>
        /// Gets or sets a value indicating whether this sequence expression represents method call with reverse direction.
        /// </summary>
        /// <value><c>true</c> if it has reverse direction; otherwise - <c>false</c>.</value>
        public bool IsReverseDirection
        {
            get { return isReverseDirection; }
            set { isReverseDirection = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlSequenceExpression"/> class.
        /// </summary>
        protected UmlSequenceExpression()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlSequenceExpression"/> class with specified parameters.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number.</param>
        /// <param name="message">Message.</param>
        /// <param name="isReverseDirection">if set to <c>true</c> if this sequence expression represents method call with reverse direction.</param>
        public UmlSequenceExpression(string sequenceNumber, string message, bool isReverseDirection)
        {
            // The number is kept as text; nothing here checks its format or uniqueness.
            this.sequenceNumber = sequenceNumber;
            this.message = message;
            this.isReverseDirection = isReverseDirection;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // A reverse call gets "<" and a forward one ">". With number "1.2" and message
            // "foo()", the forward text is "> 1.2 foo()". Null fields concatenate as empty text.
            if (isReverseDirection)
            {
                return "< " + sequenceNumber + " " + message;
            }
            else
                return "> " + sequenceNumber + " " + message;
        }
    }
}
