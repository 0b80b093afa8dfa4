/*
 * Lists the kinds of mobile app, each with a fixed integer value.
 */
namespace Privevex.Noah.ClientIF
{
    public enum MobileAppType
    {
        /// <summary>
        /// Numbering starts at one, so the default value zero matches no member.
        /// </summary>
        FittingApp = 1,
        MeasurementApp = 2,
        GeneralApp = 3,
        UnknowApp = 4,
    }
}
