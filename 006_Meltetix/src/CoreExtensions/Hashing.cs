using System;
using System.Security.Cryptography;

namespace Meltetix.CoreExtensions {
	public static class Hashing {
		/// <summary>
		/// The SHA-256 hash of the data as lower-case hex, a key that is the same for equal data.
		/// </summary>
		public static string GetHashAsString(byte[] aData) {
			return Convert.ToHexString(SHA256.HashData(aData)).ToLowerInvariant();
		}
	}
}
