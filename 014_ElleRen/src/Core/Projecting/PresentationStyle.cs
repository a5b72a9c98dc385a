/*
 * How an element is drawn: the default way, as a custom image, through its stereotype or
 * stereotype icon, or as a classifier.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum PresentationStyle
{
    Default = 0,
    CustomImage,
    Stereotype,
    StereotypeIcon,
    Classifier
}
