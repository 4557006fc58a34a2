using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;

namespace NorreTec
{
    class PublicViolation
    {
        public static bool LicenseOK = false;
        private static string OutLicString = "";

        public static string[] GetKeys()
        {
            ArrayList al = new ArrayList();
            string[] akeys = null;
            try 
            {
                //Find all MAC address
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                
                //use them as key
                foreach (NetworkInterface adapter in nics) 
                {
                    string sMac = adapter.GetPhysicalAddress().ToString(); 
                    if (sMac != string.Empty) 
                        al.Add(sMac);
                }                  
            }
            catch(Exception)
            {
                // The machine-name key is used only when enumeration throws before any address was
                // collected. With no exception and no addresses the array comes back empty.
                if (al.Count == 0) al.Add(ReadAnotherKey());
            }
            finally
            {
                akeys = new string[al.Count];
                for (int i = 0; i < al.Count; i++)
                {
                    // Each key becomes decimal CRC text in the range 0 to 65535.
                    akeys[i] = GetCRC((string)al[i]);
                }
            }
            return akeys;
        }       
        public static string ReadAnotherKey()
        {
            string res = Environment.MachineName;
            string key = "AABCDEF1543B5B5BF3F6A12" + res;
            return key;
        }
        public static bool GetLicense()
        {
            BinaryReader r = null;
            try
            {
                string [] ks = GetKeys();
                if (ks == null) return true;

                //DEMO check
                if (Directory.Exists(Environment.CurrentDirectory))
                {
                    // LICENSE is vliad per 30 dnu
                    DirectoryInfo d = new DirectoryInfo(Environment.CurrentDirectory);
                    // The demo period is measured from the creation time of the working directory.
                    if (((DateTime.Now - d.CreationTime).TotalDays) < 30)
                    {
                        LicenseOK = true;
                        return LicenseOK;
                    }
                }
                                
                //check for licence file
                r = new BinaryReader(File.Open(Environment.CurrentDirectory
                                         +@"\License.bin",FileMode.Open),System.Text.Encoding.Default);
                // This reads the length-prefixed string that PutLicense writes.
                string str = r.ReadString();
                foreach (string k in ks) 
                {
                    // The file must hold the CRC of an entry of ks, and each entry is itself
                    // already a CRC, so a valid license is the CRC of the CRC of one address key.
                    if (str == GetCRC(k))
                    {
                        LicenseOK = true;
                        return LicenseOK;
                    }
                    // This is reset before trying the next key, so it stays false unless some key
                    // matches.
                    LicenseOK=false;
                }
            }
            catch (Exception)
            {}
            finally
            {
                if (r!=null) r.Close();
            }
            return LicenseOK;
        }
        public static void PutLicense(string Lic)
        {
            BinaryWriter w = null;
            try
            {
                // FileMode.Create replaces any existing license file.
                w = new BinaryWriter(File.Open(Environment.CurrentDirectory
                                         +@"\License.bin",FileMode.Create),System.Text.Encoding.Default);
                w.Write(Lic);
            }
            catch (Exception)
            {}
            finally
            {
                if (w != null) w.Close();
            }
        }

        public static string GetCRC(string str)
        {
            // "aaa" has no digits, so it can never match any CRC text.
            if (str == null) return "aaa";
            //---------------------------------
            // Compute CRC of a byte array
            //---------------------------------

            ASCIIEncoding ASCII = new ASCIIEncoding();
            byte [] buffer = ASCII.GetBytes (str) ;
			// Nr of bytes in the array
			int bsize;
			// Will contain the CRC
			ushort CRC ;
			// Temporary variable
			ushort temp;
			// Temporary variable
			int i,j;

			// Get the Array's upper bound
            bsize = buffer.Length;

			// Initialize the CRC
            CRC =65535;// 0xFFFF;

			// Cycle through the bytes
			for(i=0;i<bsize ;i++)
			{
				// Xor current buffer byte to current CRC
				// upper 8 bits of the CRC are unaffected
				// since anything Xor'ed by 0 remains
				// unchanged
                CRC ^= buffer[i];

				// Scan each bit, if the lsb is 1, shift the
				// CRC one bit right and XOR it with 0xa001, otherwise
				// just shift it
                for (j = 0; j < 8; j++)
                {
                    temp = (ushort)(CRC & 1); // Save lsb in CRC
                    CRC >>= 1;
                    if (temp > 0) CRC ^= 0xa001;
                }
			}
			// Return the computed CRC
            return CRC.ToString();

        }
        public static string Decoding(string i) {
            char[] ax = i.ToCharArray();
            // This is the inverse of Encoding: it adds three times the index to each char,
            // wrapping at 65536. For example, "AA" becomes "AD".
            for(int ii=0; ii<ax.Length; ii++) ax[ii] = (char)(ax[ii]+(ushort)(ii*3));
            i = new String(ax);
            return i;
        }
        public static string Encoding(string i) {
            char[] ax = i.ToCharArray();
            for(int ii=0; ii<ax.Length; ii++) ax[ii] = (char)(ax[ii] - (ushort)(ii * 3));
            i = new System.String(ax);
            return i;
        }
    }
}
