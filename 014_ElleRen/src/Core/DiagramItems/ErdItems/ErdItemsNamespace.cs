// The ERD classes of this folder stand in namespace ElleRen.Core.DiagramItems.Erd, where the program
// names them; some files still name the folder's older namespace in their usings.
namespace ElleRen.Core.DiagramItems.ErdItems { }
