/*
 * Builds named icon and cursor outlines as new GDI+ GraphicsPath objects from fixed point and
 * point-type tables in a unit coordinate space, then places each one in the caller's rectangle.
 * Every method constructs its path from two parallel arrays, one type byte per point. The
 * hourglass, pointer, click and stylus builders place the path inline with a scale-then-translate
 * Matrix. The cursor builders instead pass the path and bounds to AdjustPath and return the same
 * instance afterwards. Each call returns a fresh path that no other code here holds, so the caller
 * owns it and should dispose it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarreTix.Common.Drawing
{
    public static partial class ShapeLibrary
    {

        /// <summary>
        /// Outline scaled and offset into bounds; its point coordinates all sit between a hair
        /// below 0 and 1, so the shape spans the full width and height of the rectangle.
        /// </summary>
        public static GraphicsPath GetHourglass(RectangleF bounds)
        {
// The point array and type array are consumed pairwise by the GraphicsPath constructor, so any
// edit that adds or removes a point must add or remove exactly one type byte at the same index, or
// the two lengths stop matching and the path cannot be built. Values such as -2.881279E-09 and
// 0.9999999 differ from 0 and 1 only by float noise, so after scaling they land on the edges of
// bounds.
GraphicsPath path = new GraphicsPath(new PointF[] {new PointF(0.05034634F, 0.9396683F), new PointF(0.05034634F, 0.7544004F), new PointF(0.213332F, 0.6027423F), new PointF(0.4344443F, 0.5252231F), new PointF(0.5F, 0.502264F), new PointF(0.4679249F, 0.485491F), new PointF(0.4327376F, 0.4742346F), new PointF(0.208463F, 0.4024553F), new PointF(0.05034634F, 0.2451211F), new PointF(0.05034634F, 0.06033162F), new PointF(0.4819295F, 0.06033162F), new PointF(0.5181206F, 0.06033162F), new PointF(0.9497038F, 0.06033162F), new PointF(0.9497038F, 0.2451211F), new PointF(0.7915369F, 0.4024553F), new PointF(0.5673125F, 0.4742346F), new PointF(0.5321252F, 0.485491F), new PointF(0.5000501F, 0.502264F), new PointF(0.5655556F, 0.5252231F), new PointF(0.7867181F, 0.6027423F), new PointF(0.9497038F, 0.7544004F), new PointF(0.9497038F, 0.9396683F), new PointF(0.5181206F, 0.9396683F), new PointF(0.4819295F, 0.9396683F), new PointF(0.05034634F, 0.9396683F), new PointF(0.1716695F, 0.9237244F), new PointF(0.8338017F, 0.9237244F), new PointF(0.6331191F, 0.8899553F), new PointF(0.5834755F, 0.8201211F), new PointF(0.5027607F, 0.8201211F), new PointF(0.4220459F, 0.8201211F), new PointF(0.3737074F, 0.8869259F), new PointF(0.1716695F, 0.9237244F), new PointF(-2.881279E-09F, 0.9396683F), new PointF(0.9999999F, 0.9396683F), new PointF(0.9999999F, 0.9999999F), new PointF(-2.881279E-09F, 0.9999999F), new PointF(-2.881279E-09F, -1.317312E-08F), new PointF(0.9999999F, -1.317312E-08F), new PointF(0.9999999F, 0.06033162F), new PointF(-2.881279E-09F, 0.06033162F), new PointF(0.5324264F, 0.539477F), new PointF(0.5344343F, 0.5444834F), new PointF(0.5343841F, 0.5578125F), new PointF(0.5343841F, 0.5635203F), new PointF(0.5343841F, 0.5846938F), new PointF(0.5303684F, 0.6018813F), new PointF(0.5254492F, 0.6018813F), new PointF(0.52053F, 0.6018813F), new PointF(0.5165645F, 0.5846938F), new PointF(0.5165645F, 0.5635203F), new PointF(0.5165645F, 0.5585458F), new PointF(0.5173677F, 0.5410714F), new PointF(0.5142555F, 0.5410714F), new PointF(0.5052705F, 0.5410714F), new PointF(0.5116956F, 0.6030293F), new PointF(0.5116956F, 0.6123086F), new PointF(0.5116956F, 0.6699936F), new PointF(0.5077301F, 0.716741F), new PointF(0.5028109F, 0.716741F), new PointF(0.4978415F, 0.716741F), new PointF(0.4938761F, 0.6699936F), new PointF(0.4938761F, 0.6123086F), new PointF(0.4938761F, 0.604528F), new PointF(0.4977412F, 0.5410714F), new PointF(0.4936251F, 0.5410714F), new PointF(0.4892079F, 0.5410714F), new PointF(0.493073F, 0.5778061F), new PointF(0.493073F, 0.5838647F), new PointF(0.493073F, 0.6201849F), new PointF(0.4891075F, 0.6496173F), new PointF(0.4841381F, 0.6496173F), new PointF(0.4792189F, 0.6496173F), new PointF(0.4752535F, 0.6201849F), new PointF(0.4752535F, 0.5838647F), new PointF(0.4752535F, 0.5637435F), new PointF(0.4765083F, 0.5432716F), new PointF(0.4778135F, 0.5233737F), new PointF(0.4875514F, 0.5165497F), new PointF(0.49488F, 0.5068558F), new PointF(0.4932235F, 0.4963329F), new PointF(0.4931231F, 0.4956313F), new PointF(0.4896095F, 0.4768175F), new PointF(0.4617006F, 0.4661989F), new PointF(0.4409698F, 0.4595663F), new PointF(0.3240638F, 0.42213F), new PointF(0.224877F, 0.3603316F), new PointF(0.1588194F, 0.2828124F), new PointF(0.2504267F, 0.3168367F), new PointF(0.365124F, 0.3370535F), new PointF(0.4897098F, 0.3370535F), new PointF(0.6286015F, 0.3370535F), new PointF(0.7553458F, 0.3118941F), new PointF(0.8513201F, 0.2705357F), new PointF(0.785664F, 0.3535714F), new PointF(0.6827126F, 0.4198022F), new PointF(0.5600843F, 0.4592155F), new PointF(0.5590804F, 0.4595663F), new PointF(0.5383495F, 0.4661989F), new PointF(0.5104406F, 0.4768175F), new PointF(0.506927F, 0.4956313F), new PointF(0.5067764F, 0.4963329F), new PointF(0.5032125F, 0.5193239F), new PointF(0.5281598F, 0.5168366F), new PointF(0.5324264F, 0.539477F), new PointF(0.4601947F, 0.7149553F), new PointF(0.4601947F, 0.7366346F), new PointF(0.4562169F, 0.7542091F), new PointF(0.4513101F, 0.7542091F), new PointF(0.4464031F, 0.7542091F), new PointF(0.4424254F, 0.7366346F), new PointF(0.4424254F, 0.7149553F), new PointF(0.4424254F, 0.693276F), new PointF(0.4464031F, 0.6757014F), new PointF(0.4513101F, 0.6757014F), new PointF(0.4562169F, 0.6757014F), new PointF(0.4601947F, 0.693276F), new PointF(0.4601947F, 0.7149553F), new PointF(0.5444734F, 0.7622448F), new PointF(0.5444734F, 0.7726706F), new PointF(0.5414169F, 0.7811224F), new PointF(0.5376468F, 0.7811224F), new PointF(0.5338765F, 0.7811224F), new PointF(0.5308201F, 0.7726706F), new PointF(0.5308201F, 0.7622448F), new PointF(0.5308201F, 0.751819F), new PointF(0.5338765F, 0.7433673F), new PointF(0.5376468F, 0.7433673F), new PointF(0.5414169F, 0.7433673F), new PointF(0.5444734F, 0.751819F), new PointF(0.5444734F, 0.7622448F)},
new byte[] {0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 1, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 1, 129, 0, 1, 3, 3, 3, 3, 3, 131, 0, 1, 1, 129, 0, 1, 1, 129, 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 1, 3, 3, 131, 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 131, 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 131});
// A fresh identity matrix; scaling and translation are composed on it before a single Transform
// call, so every point is mapped once.
Matrix matrix = new Matrix();
// Scaling comes first so that unit coordinates become sizes in bounds units. A zero Width or
// Height collapses every point onto a line or a single point, and a negative value mirrors the
// shape across the rectangle's origin.
matrix.Scale(bounds.Width, bounds.Height);
// Append makes the translation happen after the scale, so the offset is not itself multiplied by
// the size. For example, with bounds X=10, Y=20, Width=100 and Height=40, the point (0.5, 0.5)
// becomes (50, 20) and then (60, 40). With the default Prepend order it would instead become
// ((0.5+10)*100, (0.5+20)*40) = (1050, 820).
matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
// Transform rewrites the path's own points in place, so the returned path already holds
// device-space coordinates and the unit-space version is gone.
path.Transform(matrix);
            return path;
        }

        /// <summary>
        /// Seven-point arrow outline whose tip is the point at (0, 0), so after placement the tip
        /// sits at the top-left corner of bounds.
        /// </summary>
        public static GraphicsPath GetPointer(RectangleF bounds)
        {
// Types are spelled with PathPointType here: the first point starts the figure and the other six
// are straight lines. The last type ORs in CloseSubpath, so the outline is closed back to the
// start without repeating the first point.
GraphicsPath path = new GraphicsPath(new PointF[] {new PointF(0.6579981F, 0.5887779F), new PointF(0.9999999F, 0.9015804F), new PointF(0.8977902F, 0.9999999F), new PointF(0.5478113F, 0.6798812F), new PointF(0.352376F, 0.8414624F), new PointF(-9.360519E-09F, -6.33554E-09F), new PointF(0.8450537F, 0.4340971F)},
new byte[] {(byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, ((byte)PathPointType.Line | (byte)PathPointType.CloseSubpath)});
// Same placement as in GetHourglass: scale to Width and Height, then shift by X and Y, so (0, 0)
// maps to (bounds.X, bounds.Y) and the far corner near (1, 1) maps to the rectangle's opposite
// corner.
Matrix matrix = new Matrix();
matrix.Scale(bounds.Width, bounds.Height);
matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
path.Transform(matrix);
            return path;
        }

        /// <summary>
        /// Builds a 64-point path, also placed with the inline scale-then-translate matrix.
        /// </summary>
        public static GraphicsPath GetClick(RectangleF bounds)
        {
// The points fall into four runs of sixteen, and each run ends by repeating its own first point,
// for example (-4.241883E-09, 0.6123825) at indices 0 and 15. Keep that repeat when editing a run
// so that the figure still meets itself.
GraphicsPath path = new GraphicsPath(new PointF[] {new PointF(-4.241883E-09F, 0.6123825F), new PointF(0.04698581F, 0.5635269F), new PointF(0.113549F, 0.5330238F), new PointF(0.1873892F, 0.5330238F), new PointF(0.3297503F, 0.5330238F), new PointF(0.4451463F, 0.6463313F), new PointF(0.4451463F, 0.7861158F), new PointF(0.4451463F, 0.8700083F), new PointF(0.4035535F, 0.9443618F), new PointF(0.339539F, 0.9904247F), new PointF(0.3870789F, 0.8579304F), new PointF(0.3762189F, 0.7320009F), new PointF(0.2975029F, 0.657176F), new PointF(0.2273197F, 0.5904754F), new PointF(0.1174645F, 0.5780711F), new PointF(-4.241883E-09F, 0.6123825F), new PointF(0.6406249F, 0.02332159F), new PointF(0.5875812F, 0.06579375F), new PointF(0.5517878F, 0.1287947F), new PointF(0.5464317F, 0.2011171F), new PointF(0.5361258F, 0.3405027F), new PointF(0.6428413F, 0.4617532F), new PointF(0.784833F, 0.4718726F), new PointF(0.8700502F, 0.477966F), new PointF(0.9485815F, 0.4426027F), new PointF(0.9999999F, 0.383265F), new PointF(0.8619976F, 0.4202241F), new PointF(0.7348552F, 0.400457F), new PointF(0.6645612F, 0.3179427F), new PointF(0.6019134F, 0.2443509F), new PointF(0.5972961F, 0.1359036F), new PointF(0.6406249F, 0.02332159F), new PointF(0.006205669F, 0.352907F), new PointF(0.04946069F, 0.4049545F), new PointF(0.1136229F, 0.4401001F), new PointF(0.1872414F, 0.4453592F), new PointF(0.3292331F, 0.4555148F), new PointF(0.4526817F, 0.3506945F), new PointF(0.4630245F, 0.2112727F), new PointF(0.4691932F, 0.1275978F), new PointF(0.4332151F, 0.05048782F), new PointF(0.3727467F, -1.447916E-08F), new PointF(0.410424F, 0.1355409F), new PointF(0.3902925F, 0.2603823F), new PointF(0.3062574F, 0.3293678F), new PointF(0.2313091F, 0.390918F), new PointF(0.1208259F, 0.3954517F), new PointF(0.006205669F, 0.352907F), new PointF(0.9865913F, 0.6470929F), new PointF(0.9433362F, 0.5950454F), new PointF(0.879174F, 0.5598999F), new PointF(0.8055555F, 0.5546407F), new PointF(0.6635638F, 0.5444851F), new PointF(0.5400783F, 0.6493054F), new PointF(0.5297724F, 0.788691F), new PointF(0.5235667F, 0.8724021F), new PointF(0.5595818F, 0.9495121F), new PointF(0.6200132F, 0.9999999F), new PointF(0.5823729F, 0.864459F), new PointF(0.6025044F, 0.7396176F), new PointF(0.6865396F, 0.6706321F), new PointF(0.7614878F, 0.609082F), new PointF(0.8719341F, 0.6045482F), new PointF(0.9865913F, 0.6470929F)},
new byte[] {0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 131, 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 131, 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 131, 0, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 131});
// Mapping into bounds is identical to the hourglass and pointer builders; if the placement rule
// changes, these four inline copies must change together.
Matrix matrix = new Matrix();
matrix.Scale(bounds.Width, bounds.Height);
matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
path.Transform(matrix);
            return path;
        }

        /// <summary>
        /// Builds a 36-point path whose points lie diagonally from the lower-left area to the
        /// upper-right area of the unit square, placed into bounds with the inline matrix.
        /// </summary>
        public static GraphicsPath GetStylus(RectangleF bounds)
        {
// Two consecutive points are both (0.08182976, 0.9754255). That duplicate is part of the table, so
// removing it means removing the matching type byte as well.
GraphicsPath path = new GraphicsPath(new PointF[] {new PointF(0.02476076F, 0.987532F), new PointF(0.07909657F, 0.9258041F), new PointF(0.1609374F, 0.9382722F), new PointF(0.1066015F, 1F), new PointF(0.8062534F, 0.06462298F), new PointF(0.8631374F, -6.231676E-09F), new PointF(0.9994555F, 0.02076775F), new PointF(0.9425716F, 0.08539072F), new PointF(-1.571453E-08F, 0.9629532F), new PointF(0.8363429F, 0.01282753F), new PointF(1F, 0.03776027F), new PointF(0.1636572F, 0.9878858F), new PointF(0.02997267F, 0.9289148F), new PointF(0.3052027F, 0.6162174F), new PointF(0.3316458F, 0.6208965F), new PointF(0.3586692F, 0.6253576F), new PointF(0.3862726F, 0.6295618F), new PointF(0.4138761F, 0.6337659F), new PointF(0.4414422F, 0.6376198F), new PointF(0.4688772F, 0.6411544F), new PointF(0.1936285F, 0.9538441F), new PointF(0.1771413F, 0.9725683F), new PointF(0.1268374F, 0.9822768F), new PointF(0.08182976F, 0.9754255F), new PointF(0.08182976F, 0.9754255F), new PointF(0.03682207F, 0.9685665F), new PointF(0.01348544F, 0.947639F), new PointF(0.02997267F, 0.9289148F), new PointF(0.4771171F, 0.4736335F), new PointF(0.5908858F, 0.3443865F), new PointF(0.6727266F, 0.3568547F), new PointF(0.5589579F, 0.4861017F), new PointF(0.6107665F, 0.3218019F), new PointF(0.6676505F, 0.2571789F), new PointF(0.7494913F, 0.2696472F), new PointF(0.6926073F, 0.3342701F)},
new byte[] {0, 1, 1, 129, 0, 1, 1, 129, 0, 1, 1, 129, 0, 1, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 1, 3, 3, 131, 0, 1, 1, 129, 0, 1, 1, 129});
// Scale then append the translation, exactly as in the other inline builders above.
Matrix matrix = new Matrix();
matrix.Scale(bounds.Width, bounds.Height);
matrix.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
path.Transform(matrix);
            return path;
        }

        /// <summary>
        /// Outline that is mirror-symmetric about x = 0.5 and reaches from y = 0 to y = 1, with
        /// wide flared caps at the top and bottom and a narrow stem between x ≈ 0.404 and 0.596.
        /// </summary>
        public static GraphicsPath GetIBeamCursor(RectangleF bounds)
        {
            // Thirty-one points matched by thirty-one type bytes. The first and last points are
            // both (0.4999998, 0.0722309), so the outline returns to where it began.
            GraphicsPath path = new GraphicsPath(new PointF[]
            {
                new PointF(0.4999998F, 0.0722309F), new PointF(0.6146442F, 0.02834334F), new PointF(0.7959162F, -1.117587E-08F), new PointF(0.9999998F, -1.117587E-08F),
                new PointF(0.9999998F, 0.07127097F), new PointF(0.8459209F, 0.07127097F), new PointF(0.7048511F, 0.0874383F), new PointF(0.5955821F, 0.1142491F),
                new PointF(0.5955821F, 0.8857507F), new PointF(0.7048511F, 0.9125616F), new PointF(0.8459209F, 0.9287121F), new PointF(0.9999998F, 0.9287121F),
                new PointF(0.9999998F, 0.9999999F), new PointF(0.7959162F, 0.9999999F), new PointF(0.6146442F, 0.9716566F), new PointF(0.4999998F, 0.9277521F),
                new PointF(0.3853552F, 0.9716566F), new PointF(0.2040381F, 0.9999999F), new PointF(-1.722864E-07F, 0.9999999F), new PointF(-1.722864E-07F, 0.9287121F),
                new PointF(0.1540788F, 0.9287121F), new PointF(0.2951483F, 0.9125616F), new PointF(0.4043724F, 0.8857507F), new PointF(0.4043724F, 0.1142491F),
                new PointF(0.2951483F, 0.0874383F), new PointF(0.1540788F, 0.07127097F), new PointF(-1.722864E-07F, 0.07127097F), new PointF(-1.722864E-07F, -1.117587E-08F),
                new PointF(0.2040381F, -1.117587E-08F), new PointF(0.3853552F, 0.02834334F), new PointF(0.4999998F, 0.0722309F)
            },
            new byte[] { 0, 3, 3, 3, 1, 3, 3, 3, 1, 3, 3, 3, 1, 3, 3, 3, 3, 3, 3, 1, 3, 3, 3, 1, 3, 3, 3, 1, 3, 3, 131 });

            // Placement into bounds is delegated to AdjustPath here rather than done inline, and
            // the path object passed in is the one returned.
            AdjustPath(path, bounds);
            return path;
        }

        /// <summary>
        /// Plus-shaped outline of twelve points: two bars about 0.088 wide that cross at the centre
        /// and reach all four edges of the unit square.
        /// </summary>
        public static GraphicsPath GetCrosCursor(RectangleF bounds)
        {
            // The bars run from 0.4558613 to 0.544139 on each axis, so they are centred on 0.5
            // (0.5 - 0.0441387 and 0.5 + 0.044139). Edits should keep both bars at matching
            // offsets so the cross stays centred.
            GraphicsPath path = new GraphicsPath(new PointF[]
            {
                new PointF(0.4558613F, -4.187228E-08F), new PointF(0.544139F, -4.187228E-08F), new PointF(0.544139F, 0.4558613F), new PointF(1F, 0.4558613F),
                new PointF(1F, 0.5441388F), new PointF(0.544139F, 0.5441388F), new PointF(0.544139F, 1F), new PointF(0.4558613F, 1F), new PointF(0.4558613F, 0.5441388F),
                new PointF(-4.187228E-08F, 0.5441388F), new PointF(-4.187228E-08F, 0.4558613F), new PointF(0.4558613F, 0.4558613F)
            },
            new byte[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 129 });

            // The same AdjustPath placement step as in the other cursor builders.
            AdjustPath(path, bounds);
            return path;
        }

        /// <summary>
        /// Twenty-four-point outline of a cross whose four arms end in arrowheads, with tips at
        /// (0.5, 1), (1, 0.5), (0.5, 0) and (0, 0.5).
        /// </summary>
        public static GraphicsPath GetMoveAllCursor(RectangleF bounds)
        {
            // The initializer ends with a trailing comma, which C# accepts, so there are 24 points
            // and they match the 24 type bytes that follow.
            GraphicsPath path = new GraphicsPath(new PointF[] 
            {
                new PointF(0.2302306F, 0.5531453F), new PointF(0.4468464F, 0.5531453F), new PointF(0.4468464F, 0.7697651F), new PointF(0.3158285F, 0.7697651F),
                new PointF(0.5000093F, 0.9999999F), new PointF(0.6841717F, 0.7697651F), new PointF(0.5531538F, 0.7697651F), new PointF(0.5531538F, 0.5531453F),
                new PointF(0.7697695F, 0.5531453F), new PointF(0.7697695F, 0.6841656F), new PointF(1F, 0.5F), new PointF(0.7697695F, 0.3158157F),
                new PointF(0.7697695F, 0.4468361F), new PointF(0.5531538F, 0.4468361F), new PointF(0.5531538F, 0.2302163F), new PointF(0.6841717F, 0.2302163F),
                new PointF(0.5000093F, -5.016898E-08F), new PointF(0.3158285F, 0.2302163F), new PointF(0.4468464F, 0.2302163F), new PointF(0.4468464F, 0.4468361F),
                new PointF(0.2302306F, 0.4468361F), new PointF(0.2302306F, 0.3158157F), new PointF(-4.187228E-08F, 0.5F), new PointF(0.2302306F, 0.6841656F), 
            },
            new byte[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 129 });


            // The path is placed through AdjustPath with the caller's bounds and then returned.
            AdjustPath(path, bounds);
            return path;
        }

        /// <summary>
        /// Ten-point vertical double-headed arrow, symmetric about x ≈ 0.5, with arrowhead tips at
        /// y = 0 and y = 1 and a shaft between x ≈ 0.356 and 0.644.
        /// </summary>
        public static GraphicsPath GetSizeNSCursor(RectangleF bounds)
        {
            // The arrowhead bases sit at y = 0.2302349 and y = 0.7697651, which sum to 1. That
            // keeps the two heads the same height, about 0.23 of bounds.Height each.
            GraphicsPath path = new GraphicsPath(new PointF[]
            {
                new PointF(0.355695F, 0.2302349F), new PointF(0.355695F, 0.7697651F), new PointF(-1.374954E-07F, 0.7697651F), new PointF(0.4999745F, 0.9999999F),
                new PointF(0.9999998F, 0.7697651F), new PointF(0.6443045F, 0.7697651F), new PointF(0.6443045F, 0.2302349F), new PointF(0.9999998F, 0.2302349F),
                new PointF(0.4999745F, -1.676381E-08F), new PointF(-1.374954E-07F, 0.2302349F)
            },
            new byte[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 129 });

            // Same AdjustPath step as the other cursor builders.
            AdjustPath(path, bounds);
            return path;
        }

        /// <summary>
        /// Horizontal counterpart of GetSizeNSCursor: ten points with tips at x = 0 and x = 1 and a
        /// shaft between y ≈ 0.356 and 0.644.
        /// </summary>
        public static GraphicsPath GetSizeWECursor(RectangleF bounds)
        {
            // The heads start at x = 0.2302306 and x = 0.7697694, mirrored about 0.5 just like the
            // vertical arrow's y values.
            GraphicsPath path = new GraphicsPath(new PointF[]
            {
                new PointF(0.2302306F, 0.6442721F), new PointF(0.7697694F, 0.6442721F), new PointF(0.7697694F, 0.9999997F), new PointF(0.9999999F, 0.4999996F),
                new PointF(0.7697694F, -2.373749E-07F), new PointF(0.7697694F, 0.3557274F), new PointF(0.2302306F, 0.3557274F), new PointF(0.2302306F, -2.373749E-07F),
                new PointF(-1.110137E-08F, 0.4999996F), new PointF(0.2302306F, 0.9999997F)
            },
            new byte[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 129 });

            // The finished path goes through AdjustPath with the same bounds.
            AdjustPath(path, bounds);
            return path;
        }

        /// <summary>
        /// Ten-point diagonal double-headed arrow whose tips are at (0, 1) and (1, 0), running from
        /// the lower-left to the upper-right corner of bounds.
        /// </summary>
        public static GraphicsPath GetSizeNESWCursor(RectangleF bounds)
        {
            // Coordinates are reused across the diagonal; 0.716606 and 0.1770885, for example,
            // appear swapped between points, which keeps the shaft symmetric about the line x = y.
            GraphicsPath path = new GraphicsPath(new PointF[]
            {
                new PointF(0.716606F, 0.1770669F), new PointF(0.1770885F, 0.7166247F), new PointF(0.04605344F, 0.5855862F), new PointF(-3.72529E-08F, 0.9999999F),
                new PointF(0.4144028F, 0.9539453F), new PointF(0.283394F, 0.822933F), new PointF(0.8229114F, 0.2833752F), new PointF(0.9539465F, 0.4144137F),
                new PointF(0.9999999F, -8.893437E-10F), new PointF(0.5855971F, 0.0460547F)
            },
            new byte[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 129 });

            // AdjustPath receives the path and bounds; the method then returns that same path.
            AdjustPath(path, bounds);
            return path;
        }

        /// <summary>
        /// The opposite diagonal to GetSizeNESWCursor: ten points with tips at (0, 0) and (1, 1),
        /// running from the top-left to the bottom-right corner.
        /// </summary>
        public static GraphicsPath GetSizeNWSECursor(RectangleF bounds)
        {
            // Point order matches the NESW table in shape, so both diagonal cursors have the same
            // number of points and identical type bytes.
            GraphicsPath path = new GraphicsPath(new PointF[]
            {
                new PointF(0.1770885F, 0.2833752F), new PointF(0.716606F, 0.822933F), new PointF(0.5855971F, 0.9539453F), new PointF(0.9999999F, 0.9999999F),
                new PointF(0.9539465F, 0.5855862F), new PointF(0.8229114F, 0.7166247F), new PointF(0.2833678F, 0.1770669F), new PointF(0.4144028F, 0.0460547F),
                new PointF(-3.72529E-08F, -8.893437E-10F), new PointF(0.04605344F, 0.4144137F)
            },
            new byte[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 129 });

            // The path is again passed through AdjustPath before being returned.
            AdjustPath(path, bounds);
            return path;
        }

        /// <summary>
        /// Twenty points forming two full-width horizontal bars, at y ≈ 0.356–0.451 and y ≈
        /// 0.548–0.643, plus a triangular head above them with its apex at (0.507, 0) and one below
        /// with its apex at (0.507, 1).
        /// </summary>
        public static GraphicsPath GetSplitHorizontallyCursor(RectangleF bounds)
        {
            // Each triangle also lists the midpoints of its slanted sides, for example (0.58376,
            // 0.1128239) halfway between (0.5070156, 0) and (0.6605043, 0.2256479). Because of
            // that, the head subpaths are longer than three points, and their type bytes must keep
            // the same count.
            GraphicsPath path = new GraphicsPath(new PointF[]
            {
                new PointF(-1.117587E-08F, 0.6433829F), new PointF(-1.117587E-08F, 0.5479712F), new PointF(0.9999999F, 0.5479712F), new PointF(0.9999999F, 0.6433829F),
                new PointF(-1.117587E-08F, 0.4514988F), new PointF(-1.117587E-08F, 0.3560872F), new PointF(0.9999999F, 0.3560872F), new PointF(0.9999999F, 0.4514988F),
                new PointF(0.5070156F, -1.117632E-08F), new PointF(0.58376F, 0.1128239F), new PointF(0.6605043F, 0.2256479F), new PointF(0.5070156F, 0.2256479F),
                new PointF(0.3535267F, 0.2256479F), new PointF(0.4302712F, 0.1128239F), new PointF(0.5070156F, 1F), new PointF(0.58376F, 0.887176F),
                new PointF(0.6605043F, 0.7743521F), new PointF(0.5070156F, 0.7743521F), new PointF(0.3535267F, 0.7743521F), new PointF(0.4302712F, 0.887176F)
            },
            new byte[]
            {
                0, 1, 1, 129, 0, 1, 1, 129, 0, 1, 1, 1, 1, 129, 0, 1, 1, 1, 1, 129
            });

            // Placement again goes through AdjustPath before the path is handed back to the
            // caller.
            AdjustPath(path, bounds);
            return path;
        }

    }
}
