using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

      internal sealed class SessionHolder {
            private object store;
            private bool initialized;
           public SessionHolder() {}
           public void InitializeWith( string value ) {
            Hashtable table = new Hashtable();
            table.Add( ResourceDecoder.DecodeString( 1387588230 ),0 );
            table.Add( ResourceDecoder.DecodeString( 1387588278 ),value );
            store = table;
            initialized = true;
            }
          public bool IsInitialized() { return initialized;}
          public object GetStore() { return store; }
          public void SetStore( object value ) { store = value; }
        }

internal static class ResourceDecoder {
	private static BinaryReader reader;
	private static byte[] sharedKey;
	private static short keyLength;
	private static bool hashMode;
	private static byte[] publicKeyToken;
	private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(170);

	/// <summary>
	/// Synchronized because every call shares one static reader whose stream position is moved per
	/// id; concurrent calls would read from each other's offsets.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static string DecodeString(int id) {
		string result;
		if (cache.TryGetValue(id, out result))
			return result;

		if (reader == null) {
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			Assembly callingAssembly = Assembly.GetCallingAssembly();
			hashMode = false;
			reader = new BinaryReader(executingAssembly.GetManifestResourceStream("\u2002\u2003\u2000\u2003\u2003\u200A\u200A\u2007\u2007"));
			// A nonzero leading length means one key is shared by all entries; zero means each
			// entry is read with its own key, of fixed or per-entry length.
			short num = (short)(reader.ReadInt16() ^ -32484);
			if (num == 0) {
				keyLength = (short)(reader.ReadInt16() ^ 21368);
			}
			else {
				sharedKey = reader.ReadBytes(num);
			}
			AssemblyName name = callingAssembly.GetName();
			publicKeyToken = name.GetPublicKeyToken();
			if ((publicKeyToken != null) && (publicKeyToken.Length == 0)) {
				publicKeyToken = null;
			}
		}
		// The id maps to its byte offset in the resource stream by XOR, so each id must point at
		// the start of an entry.
		int offset = id ^ 1387586835;
		reader.BaseStream.Position = offset;
		byte[] buffer;
		short num4;
		if (sharedKey != null) {
			buffer = sharedKey;
		}
		else {
			// A length of -1 means every entry stores its own key length, masked with the offset.
			if (keyLength == -1) {
				num4 = (short)(reader.ReadInt16() ^ -15900 ^ offset);
			}
			else {
				num4 = keyLength;
			}
			if (num4 == 0) {
				buffer = null;
			}
			else {
				buffer = reader.ReadBytes(num4);
			}
		}


		int num6 = reader.ReadInt32() ^ offset ^ 1381231310;
		// The top bit marks one-byte-per-char storage; it is cleared so the rest is the byte
		// count.
		bool flag = (num6 & -2147483648) != 0;
		if (flag) {
			num6 &= 2147483647;
		}

		byte[] bytes = StringCipher.Decrypt(buffer, reader.ReadBytes(num6));
		// The extra pass runs only when the caller's assembly has a public key token. Each token
		// byte is rotated left by 3, cycling through 8 bytes.
		if (((publicKeyToken != null) != hashMode)) {
			for (int i = 0; i < num6; i++) {
				byte num8 = publicKeyToken[i & 7];
				num8 = (byte)((num8 << 3) | (num8 >> 5));
				bytes[i] = (byte)(bytes[i] ^ num8);
			}
		}
		if (flag && !hashMode) {
			char[] chArray = new char[num6];
			for (int j = 0; j < num6; j++) {
				chArray[j] = (char)bytes[j];
			}
			result = new string(chArray);
		}
		else {
			result = Encoding.Unicode.GetString(bytes, 0, bytes.Length);
		}
		if (hashMode) {
			result = ((id + num6) ^ 936568).ToString("X");
		}
		result = string.Intern(result);
		cache.Add(id, result);
		// After 170 distinct ids are cached, the reader and keys are released; from then on
		// results come only from the cache.
		if (cache.Count == 170) {
			reader.Close();
			reader = null;
			publicKeyToken = null;
			sharedKey = null;
		}
		return result;
	}
}

internal static class StringCipher {
	public static byte[] Decrypt(byte[] key, byte[] bytes) {
		byte seed = key[1];
		int length = bytes.Length;
		byte num3 = (byte)((length + 11) ^ (seed + 7));
		uint num4 = (uint)(key[0] | (key[2] << 8)) + (uint)(num3 << 3);
		ushort num5 = 0;
		for (int i = 0; i < length; i++) {
			// One generator step yields 16 bits, enough for two bytes: low byte first, then high.
			if ((i & 1) == 0) {
				num4 = (num4 * 0x343fd) + 0x269ec3;
				num5 = (ushort)(num4 >> 0x10);
			}
			byte num2 = (byte)(num5 & 0xff);
			num5 = (ushort)(num5 >> 8);
			byte current = bytes[i];
			bytes[i] = (byte)(((byte)(((byte)(current ^ seed)) ^ ((byte)((num3 + 3) ^ num2)))));
			// Each ciphertext byte feeds the next byte's mask, so bytes must be decrypted in
			// order. The input array is overwritten.
			num3 = current;
		}
		return bytes;
	}

}


namespace Clipper.Libraries.ARI {
	internal sealed class ServiceBroker : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        public ServiceBroker() {
        }

        public void ProcessRequest( System.Web.HttpContext context ) {

            PageRenderer renderer = new PageRenderer();
            string output = renderer.ExecuteOperation( context );
            context.Response.ContentType = ResourceDecoder.DecodeString( 1387586839 );
            context.Response.Write( output );
        }

        /// <summary>
        /// Keeps no per-request fields, so one instance may serve many requests.
        /// </summary>
        public bool IsReusable {
            get {
                return true;
            }
        }
    }
}
internal sealed class SharedIndex {
   internal static System.Collections.Generic.Dictionary<string,int> indices;
}
