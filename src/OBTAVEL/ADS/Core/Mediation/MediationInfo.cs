/*
 * One ad provider of the mediation settings: its network, a label telling apart several units of
 * the same network, and the network's own settings as JSON. Two infos are equal when network and
 * label are; the identifier joins the two.
 */
using System;

namespace OBTAVEL.ADS.Core.Mediation
{
    [Serializable]
    public class MediationInfo
    {
        public string network;
        public string label;
        public string settings;

        public string identifier
        {
            get
            {
                return string.IsNullOrEmpty(label) ? network : network + " " + label;
            }
        }

        // For the JSON reader.
        private MediationInfo()
        {
        }

        public MediationInfo(string network) : this(network, string.Empty)
        {
        }

        public MediationInfo(string network, string label)
        {
            this.network = network;
            this.label = label;
        }

        /// <summary>
        /// The house-ads provider at the lowest priority, which the settings append after the others.
        /// </summary>
        public static MediationInfo CreateOBTAVELTargetLow()
        {
            return new MediationInfo(AdNetwork.OBTAVELTarget, "Low");
        }

        public override bool Equals(object obj)
        {
            var other = obj as MediationInfo;
            return other != null && network == other.network && (label ?? string.Empty) == (other.label ?? string.Empty);
        }

        public override int GetHashCode()
        {
            return (network ?? string.Empty).GetHashCode() ^ (label ?? string.Empty).GetHashCode();
        }
    }
}
