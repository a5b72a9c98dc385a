/*
 * Lists the value types that a JSON Schema type keyword can name.
 */
namespace ElleRen.Core.Importing.JsonSchemas
{
    public enum JsonSchemaType
    {
        Object,
        Null,
        Boolean,
        Array,
        Number,
        String,
        Integer
    }
}
