/*
 * An ordered list of transform steps that folds them into one GDI+ Matrix. Each step prepends its
 * effect, so the first step in the list ends up outermost.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;


namespace ElleRen.Svg.Svg
{
	public class SvgTransformationList
	{
		#region Private Variables
		
		private List<SvgTransformation> transformations = new List<SvgTransformation>();
		#endregion

		#region Public Properties

		public List<SvgTransformation> Transformations
		{
			get
			{
				return transformations;
			}
			set
			{
				transformations = value;
			}
		}

		#endregion

		public SvgTransformationList()
		{
		}

		public SvgTransformationList(List<SvgTransformation> transformations)
		{
			this.transformations.AddRange(transformations);
		}

		public Matrix GetTransformMatrix()
		{
			Matrix matrix = new Matrix();

			foreach (SvgTransformation t in transformations)
			{
				t.Transform(matrix);
			}

			return matrix;
		}

		/// <summary>
		/// The offset and scale are set up first and the steps are prepended after them, so a point
		/// goes through the steps, then the scale, then the offset. With no steps, scale 2 and
		/// offset 10 on both axes, (1,0) becomes (12,10).
		/// </summary>
		public Matrix GetTransformMatrix(float scaleX, float scaleY, float offsetX, float offsetY)
		{
			Matrix matrix = new Matrix();
			matrix.Translate(offsetX, offsetY, MatrixOrder.Prepend);
			matrix.Scale(scaleX, scaleY, MatrixOrder.Prepend);

			foreach (SvgTransformation t in transformations)
			{
				t.Transform(matrix);
			}

			return matrix;
		}
	}
}
