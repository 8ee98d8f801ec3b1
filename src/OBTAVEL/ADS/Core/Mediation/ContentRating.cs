/*
 * Content rating levels in rising maturity order: None 0, G 1, PG 2, T 3, MA 4.
 */
namespace OBTAVEL.ADS.Core.Mediation
{
    public enum ContentRating
    {
        /// <summary>
        /// None is the zero value, so an unset rating reads as None rather than G and sorts below
        /// every real rating.
        /// </summary>
        None,
        /// <summary>
        /// Rated "G" (general audiences). Suitable for all audiences.
        /// </summary>
        G,
        /// <summary>
        /// Rated "PG" (parental guidance suggested). May contain content
        /// that parents may want to review prior to children viewing. Risk of
        /// potential exposure to unpleasant content category.
        /// </summary>
        PG,
        /// <summary>
        /// Rated "T" (teen). Likely to be unpleasant for children under 13.
        /// Targeted to older teen and general audiences.
        /// </summary>
        T,
        /// <summary>
        /// Rated "MA" (mature audiences). Likely to be unpleasant for
        /// children under 17.
        /// </summary>
        MA,
    };
}
