/*
 * Memento holding one saved object together with a ValueType tag; both are set only in the
 * constructor, because the property setters are private and unused.
 */
using System;

namespace ElleRen.Commands.Mementos
{
    public class OneValueMemento : Memento
    {
        object value;
        public object Value
        {
            get
            {
                return value;
            }
            private set
            {
                this.value = value;
            }
        }
        /// <summary>
        /// Stored as given; nothing ties it to the runtime type of the value.
        /// </summary>
        ValueType valueType;

        public ValueType ValueType
        {
            get
            {
                return valueType;
            }
            private set
            {
                valueType = value;
            }
        }
        public OneValueMemento(object value, ValueType type)
        {
            this.value = value;
            this.valueType = type;
        }
    }
}
