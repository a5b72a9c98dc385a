/*
 * Exposes an item's settable MetaData along with a read-only Project and Uid.
 */
namespace ElleRen.Core.Projecting
{
	public interface IMetaDataItem
	{
		MetaData Meta
		{
			get;

			set;
		}


		Project Project
		{
			get; 
		}

		string Uid {get;}		
	}
}
