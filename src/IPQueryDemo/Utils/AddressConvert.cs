/*
 * Converts IPv4 addresses between dotted text and a 32-bit number that holds the first octet in
 * its top byte.
 */
using System.Globalization;

namespace IPQuery.Utils
{
    public static class AddressConvert
    {
        public static string UInt32ToIpV4String(uint address)
        {
            return string.Format("{0}.{1}.{2}.{3}", address >> 24, (address >> 16) & 0xFF, (address >> 8) & 0xFF, address & 0xFF);
        }

        public static bool TryIpV4StringToUInt32(string ip, out uint address)
        {
            address = 0;
            string[] parts = (ip ?? string.Empty).Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (string part in parts)
            {
                byte value;
                // NumberStyles.None rejects signs and surrounding spaces, and byte parsing limits
                // each part to 0-255, so "256" fails.
                if (!byte.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out value))
                {
                    return false;
                }
                address = (address << 8) | value;
            }
            return true;
        }
    }
}
