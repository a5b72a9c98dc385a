using System;
using System.Drawing;
using ElleRen.ProjectXml;
using ElleRen.Projecting;
using System.Windows.Forms;
using ElleRen.Visualisation;
using System.Diagnostics.Contracts;

namespace ElleRen.DiagramItems.UmlObjects {
    /// <summary>
    /// A model for a UML sequence diagram expression.
    /// </summary>
    [Serializable()]
    public class UmlSequenceExpression {
        /// <summary>
        /// The sequence number is text, so it may hold any value and is never parsed here.
        /// </summary>
        private string sequenceNumber;

        /// <summary>
        /// Sequence number.
        /// </summary>
        public string SequenceNumber {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        private string message;

        /// <summary>
        /// Message.
        /// </summary>
        public string Message {
            get { return message; }
            set { message = value; }
        }

        private RectangleF messageBounds;
        /// <summary>
        /// Gets or sets the bounds of the message.
        /// </summary>
        /// <value>The bounds of the message.</value>
        public RectangleF MessageBounds {
            get { return messageBounds; }
            set { messageBounds = value; }
        }

        private bool isReverseDirection;

        /// <summary>
        /// A value indicating whether message is sent from current element to previous element.
        /// </summary>
        public bool IsReverseDirection {
            get { return isReverseDirection; }
            set { isReverseDirection = value; }
        }


        protected UmlSequenceExpression() {
        }

        /// <summary>
        /// Create a new instance of sequence expression.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number.</param>
        /// <param name="message">Message.</param>
        /// <param name="isReverseDirection">Whether the message is sent to the previous element.</param>
        public UmlSequenceExpression(string sequenceNumber, string message, bool isReverseDirection) {
            this.sequenceNumber = sequenceNumber;
            this.message = message;
            this.isReverseDirection = isReverseDirection;
        }


        /// <summary>
        /// Return string representation.
        /// </summary>
        /// <returns>Sequence expression read in text format.</returns>
        public override string ToString() {
            // "<" marks a message back to the previous element, ">" one to the next. For "1.2" and
            // "open" it reads "> 1.2 open".
            if (this.isReverseDirection) {
                return "< " + this.sequenceNumber + " " + message;
            }
            return "> " + this.sequenceNumber + " " + message;
        }
    }
}
