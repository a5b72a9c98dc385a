/*
 * Promotion targets numbered from zero in declaration order, so Trial is the default.
 */
namespace ElleRen.Controls.FeaturePromotionControl
{
    public enum PromotedProduct
    {
        Trial,
        Standard,
        Premium,
        Professional,
        Ultimate,
        SpecialOffer,
        Review,
        SocialNetwork
    }
}
