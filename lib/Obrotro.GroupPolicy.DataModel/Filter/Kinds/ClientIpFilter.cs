/*
 * Matches sessions whose client address falls in the range written in FilterValue. TryParseRange
 * turns the text into an inclusive low and high byte array, and TryParseAddress reads each address
 * as 4 or 16 bytes. Compare orders two arrays of equal length byte by byte, most significant byte
 * first. Matches maps an IPv4-mapped client address back to IPv4 so it lines up with a four-byte
 * range.
 */
namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using System.Globalization;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>
	/// Sessions from client addresses in FilterValue: one address ("10.1.2.3"), a range ("10.1.2.0-10.1.2.99")
	/// or a CIDR block ("10.1.2.0/24"); IPv4 or IPv6. IPv4 addresses must be four decimal parts.
	/// </summary>
	public sealed class ClientIpFilter : FilterBase, IMatchSessionFacts
	{
		public ClientIpFilter(PlainPropertyBag values, OptionalStringParameters defaults) : base(values, defaults)
		{
		}

		public bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			if (facts.ClientAddress == null || !TryParseRange(FilterValue, out var low, out var high))
			{
				return false;
			}

			var client = (facts.ClientAddress.IsIPv4MappedToIPv6 ? facts.ClientAddress.MapToIPv4() : facts.ClientAddress).GetAddressBytes();
			// The families must agree: a 16-byte client never matches a 4-byte range. The length
			// check comes first because Compare walks only the first array's length.
			return client.Length == low.Length && Compare(low, client) <= 0 && Compare(client, high) <= 0;
		}

		private static bool TryParseRange(string text, out byte[] low, out byte[] high)
		{
			low = high = null;
			text = text?.Trim() ?? string.Empty;
			var slash = text.IndexOf('/');
			var dash = text.IndexOf('-');
			if (slash >= 0)
			{
				if (!TryParseAddress(text.Substring(0, slash), out low)
					|| !int.TryParse(text.Substring(slash + 1).Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out var bits)
					|| bits > low.Length * 8)
				{
					return false;
				}

				high = (byte[])low.Clone();
				for (var bit = bits; bit < low.Length * 8; bit++)
				{
					low[bit / 8] &= (byte)~(0x80 >> (bit % 8));
					high[bit / 8] |= (byte)(0x80 >> (bit % 8));
				}

				return true;
			}

			if (dash < 0)
			{
				var single = TryParseAddress(text, out low);
				high = low;
				return single;
			}

			if (!TryParseAddress(text.Substring(0, dash), out low) || !TryParseAddress(text.Substring(dash + 1), out high) || low.Length != high.Length)
			{
				return false;
			}

			if (Compare(low, high) > 0)
			{
				(low, high) = (high, low);
			}

			return true;
		}

		private static bool TryParseAddress(string text, out byte[] bytes)
		{
			bytes = null;
			text = text.Trim();
			if (text.IndexOf(':') >= 0)
			{
				if (IPAddress.TryParse(text, out var address) && address.AddressFamily == AddressFamily.InterNetworkV6)
				{
					bytes = (address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address).GetAddressBytes();
				}

				return bytes != null;
			}

			// Decimal dotted quads only: IPAddress.TryParse also takes "10.1" and octal parts.
			var parts = text.Split('.');
			var quad = new byte[4];
			for (var i = 0; i < parts.Length; i++)
			{
				// The part count is checked inside the loop, and Split always yields at least one
				// part, so "10" fails here on its first pass. Parts of more than three digits, or
				// above 255, also fail.
				if (parts.Length != 4 || parts[i].Length == 0 || parts[i].Length > 3
					|| !byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out quad[i]))
				{
					return false;
				}
			}

			bytes = quad;
			return true;
		}

		private static int Compare(byte[] a, byte[] b)
		{
			for (var i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
				{
					return a[i].CompareTo(b[i]);
				}
			}

			return 0;
		}
	}

	public sealed class ClientIpFilterDefinition : FilterDefinition
	{
		internal ClientIpFilterDefinition() : base(typeof(ClientIpFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_ClientIp;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new ClientIpFilter(values, null);
	}
}
