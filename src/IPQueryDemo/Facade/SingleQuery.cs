/*
 * Loads an IP range table from App_Data/ip.txt once, when Instance is first read, and answers
 * lookups against it. Each line holds a start address, an end address, a country and an optional
 * area, split on spaces, and the addresses become numbers through AddressConvert. Find converts
 * the queried address the same way and returns the first record whose inclusive range contains it,
 * or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IPQuery.Facade
{
    using IPQuery.Entity;
    using IPQuery.Utils;

    public class SingleQuery
    {
        private static readonly Lazy<SingleQuery> mInstance = new Lazy<SingleQuery>(() => new SingleQuery(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "ip.txt")));

        private readonly List<IPAddressRecord> mRecords = new List<IPAddressRecord>();

        public static SingleQuery Instance
        {
            get
            {
                return mInstance.Value;
            }
        }

        private SingleQuery(string path)
        {
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // At most four fields, so spaces inside the area text survive; lines with fewer
                // than three fields are skipped.
                string[] fields = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length < 3)
                {
                    continue;
                }
                uint start, end;
                AddressConvert.TryIpV4StringToUInt32(fields[0], out start);
                AddressConvert.TryIpV4StringToUInt32(fields[1], out end);
                mRecords.Add(new IPAddressRecord
                {
                    IPStart = start,
                    IPEnd = end,
                    Country = fields[2],
                    Area = fields.Length > 3 ? fields[3].Trim() : string.Empty
                });
            }
        }

        public IPAddressRecord Find(string ip)
        {
            uint address;
            if (!AddressConvert.TryIpV4StringToUInt32(ip, out address))
            {
                return null;
            }
            // Linear scan; where ranges overlap, the earliest line in the file wins.
            return mRecords.Find(r => r.IPStart <= address && address <= r.IPEnd);
        }
    }
}
