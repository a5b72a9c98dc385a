/*
 * Identifies special positions of relations, custom shapes and container layouts by number, in
 * separate ranges. Relation names, roles, messages, labels and angles use 1 to 17, shape points
 * 101 to 109 and shape parameters 201 to 209. Primary and secondary container layout points use
 * 100000 to 100009 and 200000 to 200009. No member is zero, so default(SpecialPosition) has no
 * name.
 */
namespace ElleRen.Core.Commands.Mementos
{
    public enum SpecialPosition
    {
        StartMultiplicity = 1,
        EndMultiplicity = 2,

        StartRole = 3,
        EndRole = 4,

        Name = 5,

        NormalMessage = 6,
        ReverseMessage = 7,

        NameSize = 8,

        StartRoleWidth = 9,
        EndRoleWidth = 10,

        SelfRelationWidth = 11,

        StartAngle = 12,
        SweepAngle = 13,

        NormalMessageSize = 14,
        ReverseMessageSize = 15,

        Label = 16,
        LabelSize = 17,

        //custom shape
        ShapeSpecialPoint1 = 101,
        /// <summary>
        /// Shape point n has the value 100 + n and shape parameter n has 200 + n, e.g.
        /// ShapeSpecialPoint2 = 102.
        /// </summary>
        ShapeSpecialPoint2 = 102,
        ShapeSpecialPoint3 = 103,
        ShapeSpecialPoint4 = 104,
        ShapeSpecialPoint5 = 105,
        ShapeSpecialPoint6 = 106,
        ShapeSpecialPoint7 = 107,
        ShapeSpecialPoint8 = 108,
        ShapeSpecialPoint9 = 109,

        ShapeParameter1 = 201,
        ShapeParameter2 = 202,
        ShapeParameter3 = 203,
        ShapeParameter4 = 204,
        ShapeParameter5 = 205,
        ShapeParameter6 = 206,
        ShapeParameter7 = 207,
        ShapeParameter8 = 208,
        ShapeParameter9 = 209,

        //container layouts
        ContainerLayoutPoint1 = 100000,
        /// <summary>
        /// Container points are offset from zero, not one: point n is 99999 + n, so
        /// ContainerLayoutPoint10 is 100009, and secondary point n is 199999 + n.
        /// </summary>
        ContainerLayoutPoint2 = 100001,
        ContainerLayoutPoint3 = 100002,
        ContainerLayoutPoint4 = 100003,
        ContainerLayoutPoint5 = 100004,
        ContainerLayoutPoint6 = 100005,
        ContainerLayoutPoint7 = 100006,
        ContainerLayoutPoint8 = 100007,
        ContainerLayoutPoint9 = 100008,
        ContainerLayoutPoint10 = 100009,

        ContainerSecondaryLayoutPoint1 = 200000,
        ContainerSecondaryLayoutPoint2 = 200001,
        ContainerSecondaryLayoutPoint3 = 200002,
        ContainerSecondaryLayoutPoint4 = 200003,
        ContainerSecondaryLayoutPoint5 = 200004,
        ContainerSecondaryLayoutPoint6 = 200005,
        ContainerSecondaryLayoutPoint7 = 200006,
        ContainerSecondaryLayoutPoint8 = 200007,
        ContainerSecondaryLayoutPoint9 = 200008,
        ContainerSecondaryLayoutPoint10 = 200009,
    }
}
