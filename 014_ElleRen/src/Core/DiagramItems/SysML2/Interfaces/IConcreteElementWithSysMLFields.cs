using System.Collections.Generic;

using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

/// <summary>
/// Concrete element that may show SysML fields in compartments, subject to styling.
/// </summary>
public interface IConcreteElementWithSysMLFields: IChangeTrackable, IStyleable
{
	#region Public Properties

	/// <summary>
	/// Gets or sets a value indicating whether the SysML fields should be displayed for the SysML element..
	/// </summary>
	/// <value><c>true</c> if the SysML fields should be displayed for the SysML element; otherwise, <c>false</c>.</value>
	bool? ShowSysMLFields { get; set; }

	/// <summary>
	/// Gets a value indicating whether . <see cref="IConcreteElementWithSysMLFields"/>
	/// are displayed.
	/// </summary>
	/// <value><c>true</c> if . <see cref="IConcreteElementWithSysMLFields"/> are displayed; otherwise, <c>false</c>.</value>
	bool AreSysMLFieldsDisplayed { get; }

	/// <summary>
	/// Gets a value indicating whether the tagged values of the individual fields are displayed.
	/// </summary>
	/// <value><c>true</c> if the tagged values of the individual fields are displayed; otherwise, <c>false</c>.</value>
	bool AreFieldTaggedValuesDisplayed { get; }

	#endregion Public Properties

	#region Public Methods

	/// <summary>
	/// Returns only the fields currently shown, so the list depends on the display settings.
	/// </summary>
	IList<SysMLField> GetAllDisplayedFields();

	#endregion Public Methods
}
