/*
 * Helpers for the client: the exam server's base address, this computer's IPv4 address, MAC and
 * machine id for registration, decryption and parsing of the downloaded paper, and shuffling of
 * the question order. myIP and getMacAddress both go through the same interface choice, so the
 * address and the MAC belong to one adapter.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using MyLibrary.Model;

namespace MyLibrary.Utilities
{
    public static class Utilities
    {
        static readonly Random random = new Random();

        public static string getServerBaseAddress(string ip)
        {
            return "http://" + ip + ":" + MyConfiguration.Server_PORT;
        }

        // The interface that carries this computer's IPv4 address; loopback only when there is no other.
        static NetworkInterface network()
        {
            // Ordering by a bool puts false first, so interfaces that are up and not loopback come
            // ahead of the rest; First throws when no interface has an IPv4 address.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork))
                .OrderBy(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback || n.OperationalStatus != OperationalStatus.Up)
                .First();
        }

        public static string myIP()
        {
            return network().GetIPProperties().UnicastAddresses.First(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Address.ToString();
        }

        public static string getMacAddress()
        {
            return network().GetPhysicalAddress().ToString();
        }

        // There is no WMI here: the id the OS keeps for this installation identifies the computer's disk.
        public static string getHDDSerial()
        {
            // Throws when the file does not exist on this system.
            return File.ReadAllText("/etc/machine-id").Trim();
        }

        /// <summary>AES with the SHA-256 of the key; the stream starts with the 16-byte IV.</summary>
        public static MemoryStream DecrypMemoryStream(Stream stream, string key)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[16];
                stream.Read(iv, 0, iv.Length);
                aes.IV = iv;
                // The server has to derive its key the same way, by SHA-256 of the UTF-8 text, or
                // the decrypted bytes are wrong.
                aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
                MemoryStream plain = new MemoryStream();
                // Disposing the CryptoStream also closes the input stream, so the caller gets it
                // back closed.
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    crypto.CopyTo(plain);
                }
                // Rewound so the XML deserializer reads from the start.
                plain.Position = 0;
                return plain;
            }
        }

        public static Paper DeserializePaper(Stream stream)
        {
            return (Paper)new XmlSerializer(typeof(Paper)).Deserialize(stream);
        }

        public static Paper randomizedPaper(Paper paper)
        {
            // Sorting by a random key shuffles the list; the same Paper object is changed and
            // returned.
            paper.Questions = paper.Questions.OrderBy(q => random.Next()).ToList();
            return paper;
        }
    }
}
