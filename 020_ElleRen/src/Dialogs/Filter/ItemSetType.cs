/*
 * Lists the kinds of item set a filter dialog can work on.
 */
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Dialogs.Filter
{
	public enum ItemSetType { ElementTypes, Stereotypes, Collaborations, Persons, TaggedValues }
}
