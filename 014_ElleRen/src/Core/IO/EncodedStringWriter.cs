/*
 * A StringWriter whose Encoding property reports the encoding passed to its constructor instead of
 * the base class default.
 */
using System.IO;
using System.Text;

namespace ElleRen.Core.IO;

public sealed class EncodedStringWriter : StringWriter
{
    readonly Encoding encoding;

    public EncodedStringWriter( Encoding encoding )
    {
        this.encoding = encoding;
    }

    public override Encoding Encoding => this.encoding;
}
