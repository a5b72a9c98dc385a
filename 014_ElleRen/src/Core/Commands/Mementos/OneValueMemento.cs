/*
 * Memento that records a single value as object, together with a ValueType. Both are fixed at
 * construction because their setters are private.
 */
using System;

namespace ElleRen.Core.Commands.Mementos
{
  public class OneValueMemento : Memento
  {
    private object value;
    public object Value
    {
      get { return value; }
      private set { this.value = value; }
    }

    private ValueType valueType;
    public ValueType ValueType
    {
      get { return valueType; }
      private set { valueType = value; }
    }

    public OneValueMemento(object value, ValueType type)
    {
      this.value = value;
      this.valueType = type;
    }
  }
}
