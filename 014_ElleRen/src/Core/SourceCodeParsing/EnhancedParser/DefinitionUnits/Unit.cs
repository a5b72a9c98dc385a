using System.Collections.Generic;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// A piece of a language definition. Parse reads it at the context's position: true when it
    /// matched (or, when optional, did not match and read nothing); false leaves the position as it
    /// was. A type other than _Irrelevant records what it read as a part of that type.
    /// </summary>
    public abstract class Unit
    {
        protected UnitType type = UnitType._Irrelevant;

        public UnitType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsOptional { get; set; }

        public abstract bool Parse(ParserContext context);

        public virtual string ToStringInternal(List<Unit> evaluated)
        {
            return ToString();
        }

        /// <summary>
        /// Ends a unit that read from Begin on: keeps it (as a part when typed) and answers true.
        /// </summary>
        protected bool Accept(ParserContext context, bool isBlock = false)
        {
            if (type == UnitType._Irrelevant)
                context.Commit();
            else
                context.Commit(type, isBlock);
            return true;
        }

        /// <summary>
        /// Ends a unit that did not match: goes back to Begin and answers IsOptional.
        /// </summary>
        protected bool Reject(ParserContext context)
        {
            context.Rollback();
            return IsOptional;
        }
    }
}
