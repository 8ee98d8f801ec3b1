/*
 * Value holder for ad content filtering: child-directed tagging, family design, and a content
 * rating that defaults to ContentRating.None when not given.
 */
using UnityEngine;

namespace OBTAVEL.ADS.Core.Mediation {
    public class AdContentSettings {
        public bool tagged_for_children;
        public bool is_designed_for_families;
        public ContentRating content_rating;

        public AdContentSettings(bool tagged_for_children, bool is_designed_for_families, ContentRating content_rating = ContentRating.None) {
            this.tagged_for_children = tagged_for_children;
            this.is_designed_for_families = is_designed_for_families;
            this.content_rating = content_rating;
        }
    }
}
