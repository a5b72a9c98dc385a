/*
 * Lists the units a length can be given in, as picked by Margin's numeric constructor.
 */
namespace DocumentLibrary.Document.Values
{
    public enum UnitType
    {
        Twips,
        Inch,
        Cm,
        Mm        
    }
}
