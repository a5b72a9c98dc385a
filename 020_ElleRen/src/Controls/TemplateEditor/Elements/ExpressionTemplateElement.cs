/*
 * A template block for a named command with an optional expression, drawn as a pale yellow row and
 * written out as a SIM command tag.
 */
using System.Drawing;

namespace ElleRen.Controls.TemplateEditor.Elements
{
	/// <summary>
	/// A command with an expression, such as Set:name=value; it renders as
	/// &lt;%==SIM:Name:Expression==%&gt;, or &lt;%==SIM:Name==%&gt; without an expression.
	/// </summary>
	public class ExpressionTemplateElement : TemplateElement
	{
		public string Name { get; set; }

		public string Expression { get; set; }

		public ExpressionTemplateElement(string name, string expression)
		{
			Name = name;
			Expression = expression;
		}

		public override void Draw(Graphics g, GraphicsContext context)
		{
			g.FillRectangle(Brushes.LightYellow, Bounds);
			g.DrawRectangle(Pens.Goldenrod, Bounds);
			DrawSelections(g, context);
			Rectangle textBounds = Rectangle.Inflate(Bounds, -4, 0);
			// The label uses ": " between name and expression, and shows the name alone when the
			// expression is null or empty.
			g.DrawString(string.IsNullOrEmpty(Expression) ? Name : Name + ": " + Expression, context.Font, Brushes.Black, textBounds, context.centerLeftFormat);
		}

		public override TemplateElement Clone()
		{
			return new ExpressionTemplateElement(Name, Expression);
		}

		public override string GetSourceCode()
		{
			// An empty or null Expression drops the colon too: Name Set with Expression x=1 gives
			// <%==SIM:Set:x=1==%>, and without an expression it gives <%==SIM:Set==%>.
			return "<%==SIM:" + (string.IsNullOrEmpty(Expression) ? Name : Name + ":" + Expression) + "==%>";
		}
	}
}
