/*
 * One inclusive IPv4 range, stored as numbers, with its country and area.
 */
namespace IPQuery.Entity
{
    public class IPAddressRecord
    {
        public uint IPStart { get; set; }

        public uint IPEnd { get; set; }

        public string Country { get; set; }

        public string Area { get; set; }
    }
}
