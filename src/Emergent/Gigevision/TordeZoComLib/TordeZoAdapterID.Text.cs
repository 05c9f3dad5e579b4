/*
 * Parses the six identifier bytes from text. Byte n is the two hex digits at offset 3n, so in
 * "0a:1b:2c:3d:4e:5f" byte 2 is "2c", which is 44.
 */
using System;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoAdapterID
    {
        /// <summary>From the text form "xx:xx:xx:xx:xx:xx" that GetIdentifier() returns.</summary>
        public TordeZoAdapterID(string aID)
            : this(IdentifierByte(aID, 0), IdentifierByte(aID, 1), IdentifierByte(aID, 2),
                   IdentifierByte(aID, 3), IdentifierByte(aID, 4), IdentifierByte(aID, 5))
        {
        }

        private static byte IdentifierByte(string aID, int aIndex)
        {
            // Text under 17 characters throws ArgumentOutOfRangeException from Substring, and the
            // separators are never checked.
            return Convert.ToByte(aID.Substring(aIndex * 3, 2), 16);
        }
    }
}
