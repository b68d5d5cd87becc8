/// <summary>
/// Computes 32-bit FNV-1a hashes of strings.
/// </summary>
internal sealed class Fnv1aHasher
{
	/// <summary>
	/// Hashes the characters of a string with FNV-1a.
	/// </summary>
	/// <param name="str">string to hash</param>
	/// <returns>the hash, or 0 for a null string</returns>
	internal static uint ComputeHash(string str)
	{
		uint hash = 0;
		if (str != null)
		{
			unchecked
			{
				// Reinterpreted as uint this is the FNV-1a 32-bit offset basis; unchecked lets the
				// negative literal convert.
				const uint offset = (uint)-2128831035;
				hash = offset;
				for (var i = 0; i < str.Length; i++)
				{
					// FNV-1a XORs before multiplying; each UTF-16 char is mixed whole, not per
					// byte.
					hash = str[i] ^ hash;
					hash *= 16777619;
				}
			}
		}
		return hash;
	}
}
