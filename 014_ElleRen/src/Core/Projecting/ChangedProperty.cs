/*
 * Records a property change by name, previous value and owning object; private setters fix all
 * three once the constructor runs.
 */
namespace ElleRen.Core.Projecting
{
	public class ChangedProperty
	{
		public string ChangedPropertyName {get; private set;}
		public object OldValue {get; private set;}
		public object PropertyOwner {get; private set;}

		public ChangedProperty(string changedPropertyName, object oldValue, object propertyOwner)
		{
			ChangedPropertyName = changedPropertyName;
			OldValue = oldValue;
			PropertyOwner = propertyOwner;
		}
	}
}
