/*
 * A line and column pair that the editor commands use to mark carets and selection ends.
 * Comparison orders by line first and then by column, while equality and GetHashCode use both
 * fields. The + operator, AddColumns and AddLines return new positions without changing the
 * original.
 */
using System;

namespace GarreTix.Controls.CodeEditorControl
{
    public struct TextPosition
    {
        private int line;
        public int Line
        {
            get
            {
                return line;
            }
            set
            {
                line = value;
            }
        }

        private int column;
        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
            }
        }

        public TextPosition(TextPosition? position)
        {
            this.line = position.HasValue ? position.Value.line : 0;
            this.column = position.HasValue ? position.Value.column : 0;
        }

        public TextPosition(int column, int line)
        {
            this.column = column;
            this.line = line;
        }

        public static bool operator ==(TextPosition a, TextPosition b)
        {
            if ((object)a == null && (object)b != null)
            {
                return false;
            }
            if ((object)b == null && (object)a != null)
            {
                return false;
            }
            if ((object)a == null && (object)b == null)
            {
                return true;
            }
            // Two positions are equal when both column and line match.
            return (a.column == b.column && a.line == b.line);
        }

        public static bool operator !=(TextPosition a, TextPosition b)
        {
            return !(a == b);
        }

        public static bool operator >(TextPosition a, TextPosition b)
        {
            if (a.line > b.line)
            {
                return true;
            }
            if (a.line < b.line)
            {
                return false;
            }
            if (a.column > b.column)
            {
                return true;
            }
            return false;
        }

        public static bool operator <(TextPosition a, TextPosition b)
        {
            if (a.line < b.line)
            {
                return true;
            }
            if (a.line > b.line)
            {
                return false;
            }
            if (a.column < b.column)
            {
                return true;
            }
            return false;
        }

        public static TextPosition operator +(TextPosition a, TextPosition b)
        {
            return new TextPosition(a.column + b.column, a.line + b.line);
        }

        public bool IsZero()
        {
            if (this.line == 0 && this.column == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// There is no bounds check, so the result can fall past the end of a line, or below zero
        /// with a negative count.
        /// </summary>
        public TextPosition AddColumns(int count)
        {
            return new TextPosition(this.column + count, this.line);
        }

        public TextPosition AddLines(int count)
        {
            return new TextPosition(this.column, this.line + count);
        }

        public override string ToString()
        {
            return $"{this.column}, {this.line}";
        }

        public override bool Equals(Object obj)
        {
            if (obj is TextPosition)
            {
                TextPosition pos = (TextPosition)obj;
                // The field and property comparisons read the same values, so this agrees with the
                // == operator.
                return line == pos.line && Line == pos.Line && column == pos.column && Column == pos.Column;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Mixes both fields, so equal positions give equal hashes, consistent with Equals.
            var hashCode = -456571540;
            hashCode = hashCode * -1521134295 + line.GetHashCode();
            hashCode = hashCode * -1521134295 + Line.GetHashCode();
            hashCode = hashCode * -1521134295 + column.GetHashCode();
            hashCode = hashCode * -1521134295 + Column.GetHashCode();
            return hashCode;
        }
    }
}
