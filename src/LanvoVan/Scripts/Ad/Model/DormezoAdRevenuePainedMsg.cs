/*
 * Serializable data holder that pairs an ad revenue amount with its unit id string.
 */
using System;

namespace LanvoVan.Scripts.Ad.Model
{
    [Serializable]
    public class DormezoAdRevenuePainedMsg
    {
        public double revenue;
        public string unitId;
    }
}
