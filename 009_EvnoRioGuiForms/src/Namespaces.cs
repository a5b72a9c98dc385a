// Namespaces that the views' files name in their usings and whose classes they don't use.
namespace ElleRen.Core.DataII { }
namespace GarreTix.Controls.FastGrid.Cells { }
namespace GarreTix.Controls.FastGrid.Cells.Editors { }
