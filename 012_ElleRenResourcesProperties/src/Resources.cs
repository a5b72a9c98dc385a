/*
 * Returns embedded resources through static properties. Each getter asks the class's
 * ResourceManager for one named entry under resourceCulture, then casts the result to the
 * property's declared type. Entries come back either as System.Drawing.Bitmap objects or as raw
 * byte arrays that the caller must decode. The getters share only ResourceManager and
 * resourceCulture, need no call order and keep nothing between reads, so every access repeats the
 * lookup. A missing key yields null rather than an error, while an entry stored with a different
 * type than declared throws InvalidCastException at the cast.
 */
using System.Drawing;
namespace ElleRen.Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        /// <summary>
        /// Returns the entry keyed Minus as a Bitmap. GetObject hands back a plain object, so the
        /// explicit cast is what gives this property its type. If the stored entry is some other
        /// type, the getter throws InvalidCastException. If the key is absent, the getter returns
        /// null, because casting null to a reference type always succeeds.
        /// </summary>
        public static System.Drawing.Bitmap Minus {
            get {
                // Each lookup passes whatever resourceCulture holds at that moment, so later reads
                // follow any change to it. When it is null, GetObject uses the calling thread's
                // current UI culture. For any culture, GetObject falls back through parent
                // cultures to the neutral resources before returning null.
                object obj = ResourceManager.GetObject("Minus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Byte-array entries are returned exactly as GetObject supplies them. Nothing here checks
        /// or interprets the contents, so turning them into an image or any other object is the
        /// caller's job. The same null result applies when the key is missing.
        /// </summary>
        public static byte[] MobileAppDiagram {
            get {
                // The key literal must match the resource name exactly, and lookups are
                // case-sensitive unless the ResourceManager's IgnoreCase is set. Renaming only the
                // property leaves this key unchanged. Renaming only the entry makes this getter
                // start returning null.
                object obj = ResourceManager.GetObject("MobileAppDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The trailing digit is part of the key string, not an index or a version selector. The
        /// getter asks for exactly ModelHealthSidebar2, and no fallback to a name without the digit
        /// takes place.
        /// </summary>
        public static byte[] ModelHealthSidebar2 {
            get {
                object obj = ResourceManager.GetObject("ModelHealthSidebar2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Same pattern as the entry above: one GetObject call with a fixed key, then a cast to
        /// byte[]. A null result means no entry of this name exists in resourceCulture, in its
        /// parent cultures or in the neutral resources.
        /// </summary>
        public static byte[] ModelNavigator1 {
            get {
                object obj = ResourceManager.GetObject("ModelNavigator1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// If no resource set can be found at all for the assembly, GetObject throws
        /// MissingManifestResourceException instead of returning null. Callers of any getter here
        /// can therefore see either a null result or that exception, depending on whether only the
        /// entry or the whole resource set is missing.
        /// </summary>
        public static byte[] Modifiers {
            get {
                object obj = ResourceManager.GetObject("Modifiers", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The getter stores nothing, so each read calls GetObject and casts again. Code that reads
        /// this inside a loop repeats the full lookup every time and can hold the result in a local
        /// to avoid that.
        /// </summary>
        public static byte[] Monitor {
            get {
                object obj = ResourceManager.GetObject("Monitor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Moon {
            get {
                object obj = ResourceManager.GetObject("Moon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// A byte-array getter like its neighbours. Because the cast is to byte[], an entry stored
        /// as a string or an image under this name would fail here at read time, not when the
        /// resources were built.
        /// </summary>
        public static byte[] MoreInstances {
            get {
                object obj = ResourceManager.GetObject("MoreInstances", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Key Move. A property named Move does not collide with any type or keyword, since the
        /// lookup uses only the string literal and the C# name is never passed to the
        /// ResourceManager.
        /// </summary>
        public static byte[] Move {
            get {
                object obj = ResourceManager.GetObject("Move", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Bitmap entries such as this one derive from System.Drawing.Image and implement
        /// IDisposable. The getter passes the object on without keeping a reference, so nothing in
        /// this class disposes it or tracks its use.
        /// </summary>
        public static System.Drawing.Bitmap MoveAll {
            get {
                object obj = ResourceManager.GetObject("MoveAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Typed Bitmap under the key MoveDown. It is distinct from MoveDown1 just below, which
        /// names a separate entry and casts to byte[]. The two getters have nothing in common but
        /// the ResourceManager and culture they read.
        /// </summary>
        public static System.Drawing.Bitmap MoveDown {
            get {
                object obj = ResourceManager.GetObject("MoveDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A byte-array entry whose key differs from MoveDown only by the final digit. Swapping the
        /// two literals would send each cast the other entry's object, which fails with
        /// InvalidCastException when the stored types differ as declared.
        /// </summary>
        public static byte[] MoveDown1 {
            get {
                object obj = ResourceManager.GetObject("MoveDown1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] MoveLeft1 {
            get {
                object obj = ResourceManager.GetObject("MoveLeft1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for MoveRepository. As with every Bitmap getter here, the cast is the
        /// only type check, so a resource replaced with raw bytes under the same key would make
        /// this property throw on first read.
        /// </summary>
        public static System.Drawing.Bitmap MoveRepository {
            get {
                object obj = ResourceManager.GetObject("MoveRepository", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] MoveRight1 {
            get {
                object obj = ResourceManager.GetObject("MoveRight1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes stored as MoveToZero1 unchanged. An empty array, if one were stored,
        /// would also pass the cast, so a non-null result does not by itself mean there is usable
        /// content.
        /// </summary>
        public static byte[] MoveToZero1 {
            get {
                object obj = ResourceManager.GetObject("MoveToZero1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Bitmap counterpart of the MoveUp1 entry below. The properties are kept apart only by
        /// their key strings, and the C# compiler does not check that those strings match real
        /// resource names.
        /// </summary>
        public static System.Drawing.Bitmap MoveUp {
            get {
                object obj = ResourceManager.GetObject("MoveUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Byte-array entry MoveUp1. Since keys are plain strings, a misspelling compiles cleanly
        /// and only shows up at run time as a null return from this getter.
        /// </summary>
        public static byte[] MoveUp1 {
            get {
                object obj = ResourceManager.GetObject("MoveUp1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] MultiplePages1 {
            get {
                object obj = ResourceManager.GetObject("MultiplePages1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes for MultipleUsage. The culture used is the one held in resourceCulture
        /// at the time of the read, so two reads under different culture settings can return
        /// different localized entries for the same key.
        /// </summary>
        public static byte[] MultipleUsage {
            get {
                object obj = ResourceManager.GetObject("MultipleUsage", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Multiply {
            get {
                object obj = ResourceManager.GetObject("Multiply", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Byte-array entry NameList. Like every getter here, it is static, so it is read through
        /// the class name and needs no instance of Resources.
        /// </summary>
        public static byte[] NameList {
            get {
                object obj = ResourceManager.GetObject("NameList", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NameStyle {
            get {
                object obj = ResourceManager.GetObject("NameStyle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Narrower1 {
            get {
                object obj = ResourceManager.GetObject("Narrower1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The key NassiSchneiderman is passed exactly as written. Changing its spelling or letter
        /// case in the literal without changing the resource name would make this getter return
        /// null.
        /// </summary>
        public static byte[] NassiSchneiderman {
            get {
                object obj = ResourceManager.GetObject("NassiSchneiderman", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Navigator {
            get {
                object obj = ResourceManager.GetObject("Navigator", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NestedBlocksDiagram {
            get {
                object obj = ResourceManager.GetObject("NestedBlocksDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes stored as NetParser. No parsing happens here; the getter only fetches
        /// and casts.
        /// </summary>
        public static byte[] NetParser {
            get {
                object obj = ResourceManager.GetObject("NetParser", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The key New is an ordinary string. The property name does not clash with the new keyword
        /// because C# identifiers are case-sensitive.
        /// </summary>
        public static byte[] New {
            get {
                object obj = ResourceManager.GetObject("New", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NewAlias1 {
            get {
                object obj = ResourceManager.GetObject("NewAlias1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NewAttribute {
            get {
                object obj = ResourceManager.GetObject("NewAttribute", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NewConstructor {
            get {
                object obj = ResourceManager.GetObject("NewConstructor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NewOperation {
            get {
                object obj = ResourceManager.GetObject("NewOperation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for NewSimLogo. If the entry is missing for every culture in the
        /// fallback chain, the result is null. Code that draws or measures it directly would then
        /// fail with a NullReferenceException.
        /// </summary>
        public static System.Drawing.Bitmap NewSimLogo {
            get {
                object obj = ResourceManager.GetObject("NewSimLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] NewStereotype {
            get {
                object obj = ResourceManager.GetObject("NewStereotype", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NewTemplateParameter {
            get {
                object obj = ResourceManager.GetObject("NewTemplateParameter", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NewTranslation {
            get {
                object obj = ResourceManager.GetObject("NewTranslation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Bitmap entry NewWindowButton. The cast is written against System.Drawing.Bitmap, so the
        /// stored object must be a Bitmap or a subclass of it. A different Image type would not
        /// pass.
        /// </summary>
        public static System.Drawing.Bitmap NewWindowButton {
            get {
                object obj = ResourceManager.GetObject("NewWindowButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] NextStep {
            get {
                object obj = ResourceManager.GetObject("NextStep", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NoBorders1 {
            get {
                object obj = ResourceManager.GetObject("NoBorders1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// NotchedArrow and NotchedCircleArrow below are separate keys. A lookup matches the whole
        /// name, never a prefix, so asking for one never returns the other.
        /// </summary>
        public static byte[] NotchedArrow {
            get {
                object obj = ResourceManager.GetObject("NotchedArrow", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NotchedCircleArrow {
            get {
                object obj = ResourceManager.GetObject("NotchedCircleArrow", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NotFilledSquareList {
            get {
                object obj = ResourceManager.GetObject("NotFilledSquareList", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Keys are compared as written, so the upper-case NS prefix of this key and of the four
        /// that follow must stay exactly as it is for the lookups to succeed under default case
        /// sensitivity.
        /// </summary>
        public static byte[] NSConcurrent {
            get {
                object obj = ResourceManager.GetObject("NSConcurrent", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NSCondition {
            get {
                object obj = ResourceManager.GetObject("NSCondition", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NSFunction {
            get {
                object obj = ResourceManager.GetObject("NSFunction", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NSLoop {
            get {
                object obj = ResourceManager.GetObject("NSLoop", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NSLoopTestAfter {
            get {
                object obj = ResourceManager.GetObject("NSLoopTestAfter", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes stored under the key Nullable. The string is only a resource name and
        /// has no connection to the System.Nullable type.
        /// </summary>
        public static byte[] Nullable {
            get {
                object obj = ResourceManager.GetObject("Nullable", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] NumberedList1 {
            get {
                object obj = ResourceManager.GetObject("NumberedList1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Numbers {
            get {
                object obj = ResourceManager.GetObject("Numbers", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Octagon {
            get {
                object obj = ResourceManager.GetObject("Octagon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Byte-array entry Open1, looked up with the same resourceCulture argument as every other
        /// getter in this class. Changing that one shared value affects all of them together.
        /// </summary>
        public static byte[] Open1 {
            get {
                object obj = ResourceManager.GetObject("Open1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OpenApiDiagram {
            get {
                object obj = ResourceManager.GetObject("OpenApiDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OptionalRelationship {
            get {
                object obj = ResourceManager.GetObject("OptionalRelationship", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Or {
            get {
                object obj = ResourceManager.GetObject("Or", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Order {
            get {
                object obj = ResourceManager.GetObject("Order", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OrganizationalChart {
            get {
                object obj = ResourceManager.GetObject("OrganizationalChart", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Bitmap entry OrganizationBlackBox, paired with OrganizationWhiteBox below. The two
        /// differ only in their key strings, and each getter casts its own result on its own.
        /// </summary>
        public static System.Drawing.Bitmap OrganizationBlackBox {
            get {
                object obj = ResourceManager.GetObject("OrganizationBlackBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for OrganizationWhiteBox. A null result here does not affect the
        /// black-box getter above, because each read is an independent lookup.
        /// </summary>
        public static System.Drawing.Bitmap OrganizationWhiteBox {
            get {
                object obj = ResourceManager.GetObject("OrganizationWhiteBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] OrgRole {
            get {
                object obj = ResourceManager.GetObject("OrgRole", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Orientation {
            get {
                object obj = ResourceManager.GetObject("Orientation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OrmDiagram {
            get {
                object obj = ResourceManager.GetObject("OrmDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OrmPredicate {
            get {
                object obj = ResourceManager.GetObject("OrmPredicate", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OrRelationship {
            get {
                object obj = ResourceManager.GetObject("OrRelationship", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The Outline keys from here through OutlineUndo are looked up one by one. Nothing groups
        /// them, and a missing one yields null without affecting the others.
        /// </summary>
        public static byte[] OutlineNew {
            get {
                object obj = ResourceManager.GetObject("OutlineNew", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OutlineOpen {
            get {
                object obj = ResourceManager.GetObject("OutlineOpen", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OutlineRedo {
            get {
                object obj = ResourceManager.GetObject("OutlineRedo", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OutlineSave {
            get {
                object obj = ResourceManager.GetObject("OutlineSave", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OutlineUndo {
            get {
                object obj = ResourceManager.GetObject("OutlineUndo", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] OverviewZoom {
            get {
                object obj = ResourceManager.GetObject("OverviewZoom", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes for PageFormat. Any format these bytes are in is defined by whoever
        /// stored the resource; this getter has no knowledge of it.
        /// </summary>
        public static byte[] PageFormat {
            get {
                object obj = ResourceManager.GetObject("PageFormat", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Pan {
            get {
                object obj = ResourceManager.GetObject("Pan", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Lower-case key paper. Because lookup is case-sensitive by default, an entry named Paper
        /// would not match, and this getter would return null.
        /// </summary>
        public static System.Drawing.Bitmap paper {
            get {
                object obj = ResourceManager.GetObject("paper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Bitmap under the lower-case key paragraph. As with paper above, the exact letter case of
        /// the literal is part of what must match the stored name.
        /// </summary>
        public static System.Drawing.Bitmap paragraph {
            get {
                object obj = ResourceManager.GetObject("paragraph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] Parallelogram {
            get {
                object obj = ResourceManager.GetObject("Parallelogram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for parchment, another lower-case key. Entries in this class run in
        /// name order ignoring case, but no lookup depends on that order.
        /// </summary>
        public static System.Drawing.Bitmap parchment {
            get {
                object obj = ResourceManager.GetObject("parchment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] Parser1 {
            get {
                object obj = ResourceManager.GetObject("Parser1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Paste1 {
            get {
                object obj = ResourceManager.GetObject("Paste1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// PasteIndependentCopy and PasteSharedModel below are separate byte-array entries. Each
        /// getter reads only its own key, and neither depends on the other being present.
        /// </summary>
        public static byte[] PasteIndependentCopy {
            get {
                object obj = ResourceManager.GetObject("PasteIndependentCopy", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PasteSharedModel {
            get {
                object obj = ResourceManager.GetObject("PasteSharedModel", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Pentagon {
            get {
                object obj = ResourceManager.GetObject("Pentagon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Percentage {
            get {
                object obj = ResourceManager.GetObject("Percentage", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Person {
            get {
                object obj = ResourceManager.GetObject("Person", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Persons1 {
            get {
                object obj = ResourceManager.GetObject("Persons1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes stored as PetriNet. A wrongly typed entry under this key would raise
        /// InvalidCastException on every read, because nothing catches the exception here.
        /// </summary>
        public static byte[] PetriNet {
            get {
                object obj = ResourceManager.GetObject("PetriNet", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Picture {
            get {
                object obj = ResourceManager.GetObject("Picture", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Pie {
            get {
                object obj = ResourceManager.GetObject("Pie", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PieChart {
            get {
                object obj = ResourceManager.GetObject("PieChart", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PieChartDiagram {
            get {
                object obj = ResourceManager.GetObject("PieChartDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PieCycleDiagram {
            get {
                object obj = ResourceManager.GetObject("PieCycleDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Pinterest {
            get {
                object obj = ResourceManager.GetObject("Pinterest", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Bitmap entry Plus, separate from the byte-array entry Plus1 just below. Reading one
        /// never loads or checks the other.
        /// </summary>
        public static System.Drawing.Bitmap Plus {
            get {
                object obj = ResourceManager.GetObject("Plus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Byte-array entry Plus1. A null result means only that this key is absent under the
        /// current culture chain. It says nothing about the Plus bitmap.
        /// </summary>
        public static byte[] Plus1 {
            get {
                object obj = ResourceManager.GetObject("Plus1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PointChart {
            get {
                object obj = ResourceManager.GetObject("PointChart", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PointChartDiagram {
            get {
                object obj = ResourceManager.GetObject("PointChartDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PointLineAreaChart {
            get {
                object obj = ResourceManager.GetObject("PointLineAreaChart", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PointLineChart {
            get {
                object obj = ResourceManager.GetObject("PointLineChart", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Polygon {
            get {
                object obj = ResourceManager.GetObject("Polygon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for PremiumEdition. Like ProfessionalEdition further down, it is one of
        /// the few Bitmap-typed entries among mostly byte-array ones, so callers should use the
        /// declared type rather than assume bytes.
        /// </summary>
        public static System.Drawing.Bitmap PremiumEdition {
            get {
                object obj = ResourceManager.GetObject("PremiumEdition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] Presentation {
            get {
                object obj = ResourceManager.GetObject("Presentation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PrimaryKey {
            get {
                object obj = ResourceManager.GetObject("PrimaryKey", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Print1 {
            get {
                object obj = ResourceManager.GetObject("Print1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Printer {
            get {
                object obj = ResourceManager.GetObject("Printer", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PrintPreview1 {
            get {
                object obj = ResourceManager.GetObject("PrintPreview1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ProcessDatabase {
            get {
                object obj = ResourceManager.GetObject("ProcessDatabase", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Products {
            get {
                object obj = ResourceManager.GetObject("Products", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Bitmap entry ProfessionalEdition. The getter casts directly, so a caller that receives
        /// null must handle it before using any Bitmap member.
        /// </summary>
        public static System.Drawing.Bitmap ProfessionalEdition {
            get {
                object obj = ResourceManager.GetObject("ProfessionalEdition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] Project2 {
            get {
                object obj = ResourceManager.GetObject("Project2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ProjectDocumentation {
            get {
                object obj = ResourceManager.GetObject("ProjectDocumentation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ProjectProperties {
            get {
                object obj = ResourceManager.GetObject("ProjectProperties", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ProjectTree1 {
            get {
                object obj = ResourceManager.GetObject("ProjectTree1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PyramidDiagram {
            get {
                object obj = ResourceManager.GetObject("PyramidDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] PyramidMosaicDiagram {
            get {
                object obj = ResourceManager.GetObject("PyramidMosaicDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Quality1 {
            get {
                object obj = ResourceManager.GetObject("Quality1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Lower-case key question, typed Bitmap. The property name keeps the same lower case as
        /// the key, but only the string literal affects the lookup.
        /// </summary>
        public static System.Drawing.Bitmap question {
            get {
                object obj = ResourceManager.GetObject("question", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] QuickDiagram {
            get {
                object obj = ResourceManager.GetObject("QuickDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RaciMatrix {
            get {
                object obj = ResourceManager.GetObject("RaciMatrix", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RadialDiagram {
            get {
                object obj = ResourceManager.GetObject("RadialDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RadialVennDiagram {
            get {
                object obj = ResourceManager.GetObject("RadialVennDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes stored under the key Rectangle. That string is only a resource name,
        /// and the lookup has no connection to System.Drawing.Rectangle.
        /// </summary>
        public static byte[] Rectangle {
            get {
                object obj = ResourceManager.GetObject("Rectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RectangularLines {
            get {
                object obj = ResourceManager.GetObject("RectangularLines", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RectangularSpiral {
            get {
                object obj = ResourceManager.GetObject("RectangularSpiral", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Redo1 {
            get {
                object obj = ResourceManager.GetObject("Redo1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RedoSelection {
            get {
                object obj = ResourceManager.GetObject("RedoSelection", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Refresh1 {
            get {
                object obj = ResourceManager.GetObject("Refresh1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RefreshWide {
            get {
                object obj = ResourceManager.GetObject("RefreshWide", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Reject1 {
            get {
                object obj = ResourceManager.GetObject("Reject1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RejectAllChanges1 {
            get {
                object obj = ResourceManager.GetObject("RejectAllChanges1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RejectSymbol {
            get {
                object obj = ResourceManager.GetObject("RejectSymbol", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RelatedElementsTab {
            get {
                object obj = ResourceManager.GetObject("RelatedElementsTab", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The Relationship_ keys from here through Relationship_N_1 differ only in their suffixes.
        /// A one-character slip in a literal silently reads a neighbouring byte-array entry, or
        /// returns null if no entry matches.
        /// </summary>
        public static byte[] Relationship_01_1 {
            get {
                object obj = ResourceManager.GetObject("Relationship_01_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_0N_0N {
            get {
                object obj = ResourceManager.GetObject("Relationship_0N_0N", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_1_01 {
            get {
                object obj = ResourceManager.GetObject("Relationship_1_01", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_1_0N {
            get {
                object obj = ResourceManager.GetObject("Relationship_1_0N", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_1_1 {
            get {
                object obj = ResourceManager.GetObject("Relationship_1_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_1_1N {
            get {
                object obj = ResourceManager.GetObject("Relationship_1_1N", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_1_N {
            get {
                object obj = ResourceManager.GetObject("Relationship_1_N", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_1N_1N {
            get {
                object obj = ResourceManager.GetObject("Relationship_1N_1N", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Byte-array entry Relationship_M_N, fetched and cast like its siblings. None of these
        /// getters check the returned array's length or contents.
        /// </summary>
        public static byte[] Relationship_M_N {
            get {
                object obj = ResourceManager.GetObject("Relationship_M_N", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_N_01 {
            get {
                object obj = ResourceManager.GetObject("Relationship_N_01", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Relationship_N_1 {
            get {
                object obj = ResourceManager.GetObject("Relationship_N_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes for RelationshipGrid. This key is separate from the underscored
        /// Relationship_ keys above, and nothing here relates them.
        /// </summary>
        public static byte[] RelationshipGrid {
            get {
                object obj = ResourceManager.GetObject("RelationshipGrid", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RemoveAllStyles {
            get {
                object obj = ResourceManager.GetObject("RemoveAllStyles", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RemoveFieldStyles {
            get {
                object obj = ResourceManager.GetObject("RemoveFieldStyles", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RemoveFilter1 {
            get {
                object obj = ResourceManager.GetObject("RemoveFilter1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RemoveLayer {
            get {
                object obj = ResourceManager.GetObject("RemoveLayer", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RemoveTableColumn {
            get {
                object obj = ResourceManager.GetObject("RemoveTableColumn", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RemoveTableRow {
            get {
                object obj = ResourceManager.GetObject("RemoveTableRow", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RenumberIDs {
            get {
                object obj = ResourceManager.GetObject("RenumberIDs", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Replace {
            get {
                object obj = ResourceManager.GetObject("Replace", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ReplaceElementModel {
            get {
                object obj = ResourceManager.GetObject("ReplaceElementModel", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Reports1 {
            get {
                object obj = ResourceManager.GetObject("Reports1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RequirementDiagram1 {
            get {
                object obj = ResourceManager.GetObject("RequirementDiagram1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Requirements1 {
            get {
                object obj = ResourceManager.GetObject("Requirements1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RequiresRelationship {
            get {
                object obj = ResourceManager.GetObject("RequiresRelationship", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ResetRotation1 {
            get {
                object obj = ResourceManager.GetObject("ResetRotation1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The key Resource is a plain entry name like any other. Here it returns the bytes stored
        /// under that name and reads no configuration.
        /// </summary>
        public static byte[] Resource {
            get {
                object obj = ResourceManager.GetObject("Resource", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for ResumeLoopStep, one of the Bitmap-typed entries among the
        /// byte-array ones. Its cast fails if the stored object is raw bytes.
        /// </summary>
        public static System.Drawing.Bitmap ResumeLoopStep {
            get {
                object obj = ResourceManager.GetObject("ResumeLoopStep", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] ReverseRelationship1 {
            get {
                object obj = ResourceManager.GetObject("ReverseRelationship1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Ribbon {
            get {
                object obj = ResourceManager.GetObject("Ribbon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Right1 {
            get {
                object obj = ResourceManager.GetObject("Right1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Lower-case key right16, typed Bitmap. It is unrelated to Right1 just above, which is a
        /// byte-array entry under a different key.
        /// </summary>
        public static System.Drawing.Bitmap right16 {
            get {
                object obj = ResourceManager.GetObject("right16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Bitmap entry RightAlignment. As with all getters here, the same shared ResourceManager
        /// and resourceCulture are used, and nothing is cached by this property.
        /// </summary>
        public static System.Drawing.Bitmap RightAlignment {
            get {
                object obj = ResourceManager.GetObject("RightAlignment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] RightArrow {
            get {
                object obj = ResourceManager.GetObject("RightArrow", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RightBorder1 {
            get {
                object obj = ResourceManager.GetObject("RightBorder1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RightTriangle {
            get {
                object obj = ResourceManager.GetObject("RightTriangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Roadmap1 {
            get {
                object obj = ResourceManager.GetObject("Roadmap1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RoadmapDiagram {
            get {
                object obj = ResourceManager.GetObject("RoadmapDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RoadmapLabel {
            get {
                object obj = ResourceManager.GetObject("RoadmapLabel", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RoadmapMilestone {
            get {
                object obj = ResourceManager.GetObject("RoadmapMilestone", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RoadmapPartition {
            get {
                object obj = ResourceManager.GetObject("RoadmapPartition", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RobustnessDiagram1 {
            get {
                object obj = ResourceManager.GetObject("RobustnessDiagram1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RomanNumbers {
            get {
                object obj = ResourceManager.GetObject("RomanNumbers", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Rotate1 {
            get {
                object obj = ResourceManager.GetObject("Rotate1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RoundedRectangle {
            get {
                object obj = ResourceManager.GetObject("RoundedRectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RoundedZigZag {
            get {
                object obj = ResourceManager.GetObject("RoundedZigZag", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Router {
            get {
                object obj = ResourceManager.GetObject("Router", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Run {
            get {
                object obj = ResourceManager.GetObject("Run", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] RunAll {
            get {
                object obj = ResourceManager.GetObject("RunAll", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for Russian. The key is an entry name, not a culture. This lookup still
        /// goes through the culture fallback chain set by resourceCulture, like every other getter.
        /// </summary>
        public static System.Drawing.Bitmap Russian {
            get {
                object obj = ResourceManager.GetObject("Russian", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] SameHeight1 {
            get {
                object obj = ResourceManager.GetObject("SameHeight1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SameSize1 {
            get {
                object obj = ResourceManager.GetObject("SameSize1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SameSizeNestedRegions {
            get {
                object obj = ResourceManager.GetObject("SameSizeNestedRegions", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SameSpaceHorizontally {
            get {
                object obj = ResourceManager.GetObject("SameSpaceHorizontally", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SameSpaceVertically {
            get {
                object obj = ResourceManager.GetObject("SameSpaceVertically", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SameWidth1 {
            get {
                object obj = ResourceManager.GetObject("SameWidth1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Save1 {
            get {
                object obj = ResourceManager.GetObject("Save1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ScallopedRectangle {
            get {
                object obj = ResourceManager.GetObject("ScallopedRectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ScreenFlowDiagram {
            get {
                object obj = ResourceManager.GetObject("ScreenFlowDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Scroll {
            get {
                object obj = ResourceManager.GetObject("Scroll", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Search1 and Search2 below are two distinct keys. The digit is part of each name, and
        /// neither getter falls back to the other when its own entry is missing.
        /// </summary>
        public static byte[] Search1 {
            get {
                object obj = ResourceManager.GetObject("Search1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Search2 {
            get {
                object obj = ResourceManager.GetObject("Search2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SegmentedPyramidDiagram {
            get {
                object obj = ResourceManager.GetObject("SegmentedPyramidDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SelectDiagram {
            get {
                object obj = ResourceManager.GetObject("SelectDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SelectDiagramFolder {
            get {
                object obj = ResourceManager.GetObject("SelectDiagramFolder", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Selection {
            get {
                object obj = ResourceManager.GetObject("Selection", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SemicircleChart {
            get {
                object obj = ResourceManager.GetObject("SemicircleChart", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SemicircleChartDiagram {
            get {
                object obj = ResourceManager.GetObject("SemicircleChartDiagram", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SendToBack1 {
            get {
                object obj = ResourceManager.GetObject("SendToBack1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Bitmap under the key Separate16. The digits are part of the key and are not read as a
        /// size. Any dimensions come from the stored image itself.
        /// </summary>
        public static System.Drawing.Bitmap Separate16 {
            get {
                object obj = ResourceManager.GetObject("Separate16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] SeparateDiagramElementStyle {
            get {
                object obj = ResourceManager.GetObject("SeparateDiagramElementStyle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Server {
            get {
                object obj = ResourceManager.GetObject("Server", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a Bitmap for ServerConsole128. The number in the key is not used by the code;
        /// the Bitmap's real width and height are whatever the stored entry holds.
        /// </summary>
        public static System.Drawing.Bitmap ServerConsole128 {
            get {
                object obj = ResourceManager.GetObject("ServerConsole128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] ServerNode {
            get {
                object obj = ResourceManager.GetObject("ServerNode", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SetDefaultStyle {
            get {
                object obj = ResourceManager.GetObject("SetDefaultStyle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] SetTaskDates1 {
            get {
                object obj = ResourceManager.GetObject("SetTaskDates1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns the bytes stored under the key Settings. This is an ordinary resource entry
        /// fetched with GetObject; no application settings are read or written here.
        /// </summary>
        public static byte[] Settings {
            get {
                object obj = ResourceManager.GetObject("Settings", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Seven {
            get {
                object obj = ResourceManager.GetObject("Seven", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] ShapeList {
            get {
                object obj = ResourceManager.GetObject("ShapeList", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static byte[] Shapes {
            get {
                object obj = ResourceManager.GetObject("Shapes", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Byte-array entry SharedDocumentationScriptTemplates. The bytes are returned as stored,
        /// and any parsing of them happens in the code that reads this property.
        /// </summary>
        public static byte[] SharedDocumentationScriptTemplates {
            get {
                object obj = ResourceManager.GetObject("SharedDocumentationScriptTemplates", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Last getter in the class. It reads SharedDocumentationTemplates, a key separate from the
        /// script-templates entry above, with the same cast-to-byte[] rule and null on a missing
        /// entry.
        /// </summary>
        public static byte[] SharedDocumentationTemplates {
            get {
                object obj = ResourceManager.GetObject("SharedDocumentationTemplates", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
