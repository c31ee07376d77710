/*
 * Stores license data as an XML entry in an AES-256 encrypted zip archive next to a hash entry, so
 * edits to the XML that come without a matching hash are detected on load. Save serializes the
 * data to UTF-8 XML, hashes those bytes followed by the salt string with SHA-256, writes the hex
 * digest and entry name as one text line, and zips both entries under the password. Load extracts
 * both entries, recomputes the digest and deserializes only when it matches the stored one. The
 * denySave flag links the calls: a Load that finds the file but rejects it sets the flag, Save
 * then throws, and Create or a successful Load clears it.
 */
using zalnerix.Model;
using zalnerix.Model.Enum;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace zalnerix.Control
{
    public class ZipHelper : IZipHelper
    {
        /// <summary>
        /// Entry names inside the archive; Save writes both and Load refuses an archive lacking
        /// either.
        /// </summary>
        private const string HASH_FILE = "hash.txt";
        private const string XML_FILE = "lic.xml";
        /// <summary>
        /// While true, Save throws before serializing or writing anything, so a file that failed to
        /// load is not replaced by new data.
        /// </summary>
        private bool denySave = false;

        public ZipHelper()
        {
        }

        /// <summary>
        /// Writes nothing to disk. An existing file at the path is renamed by appending "~",
        /// replacing any earlier backup with that name, and fresh data stamped with the current
        /// user and time is returned for a later Save. Password and salt are not used here.
        /// </summary>
        public LoadorCreateResult Create(string filePath, string password, string saltString)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    string newFileName = filePath + "~";
                    if (File.Exists(newFileName))
                    {
                        File.Delete(newFileName);
                    }
                    File.Move(filePath, newFileName);
                }
            }
            catch (Exception) { } // File seams not to exist, no delete needed.

            LicenseFileData data = new LicenseFileData();
            string userName = Regex.Replace(WindowsIdentity.GetCurrent().Name, @"^.+\\", "");
            data.CreatedBy = userName;
            // Dates are stored as text in the current culture's default DateTime format.
            data.CreatedDate = DateTime.Now.ToString();
            data.ModifiedBy = userName;
            data.ModifiedDate = DateTime.Now.ToString();

            denySave = false;

            return new LoadorCreateResult(data, StatusFileOperationEnum.FileCreated);
        }

        /// <summary>
        /// Only FileSuccessfullyLoaded carries data; every other result has null data. A missing
        /// path returns FileMissing and leaves denySave untouched, while each other rejection sets
        /// it.
        /// </summary>
        public LoadorCreateResult Load(string filePath, string password, string saltString)
        {
            if (File.Exists(filePath))
            {
                string savedHash;
                MemoryStream licMemoryStream;
                try
                {
                    using (ZipFile zipFile = new ZipFile(filePath))
                    {
                        zipFile.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zipFile.Password = password;

                        // Both entries are checked before either is read, because the helpers
                        // below look entries up with Single and SingleOrDefault and assume they
                        // exist.
                        if (!zipFile.ContainsEntry(HASH_FILE) || !zipFile.ContainsEntry(XML_FILE))
                        {
                            denySave = true;
                            return new LoadorCreateResult(null, StatusFileOperationEnum.MissingFileEntry);
                        }
                        // If no line of the hash text names lic.xml, savedHash stays null and the
                        // comparison below yields FileModified.
                        savedHash = getSavedHashFromHashEntry(zipFile, HASH_FILE, XML_FILE, password); // Get saved hash...
                        licMemoryStream = getBinaryZipEntryStream(zipFile, XML_FILE, password); // ... and lic.xml from zipfile
                        zipFile.Dispose();
                    }
                }
                catch (BadPasswordException)
                {
                    denySave = true;
                    return new LoadorCreateResult(null, StatusFileOperationEnum.InvalidPassword);
                }
                catch (ZipException)
                {
                    denySave = true;
                    return new LoadorCreateResult(null, StatusFileOperationEnum.FileInvalid);
                }

                // The digest covers the XML bytes exactly as extracted plus the salt, so a
                // different salt string also makes the check fail.
                byte[] computedHash = getComputedHashFromMemoryStream(licMemoryStream, saltString);

                // ByteArrayToHexString produces uppercase hex and string Equals is ordinal and
                // case-sensitive, so the stored text must match character for character.
                if (ByteArrayToHexString(computedHash).Equals(savedHash))  // Compare saved Hash with computed Hash
                {
                    LicenseFileData data = new LicenseFileData();
                    // Rewinds the stream so deserialization reads from the start regardless of
                    // where hashing left it.
                    licMemoryStream.Position = 0;
                    StreamReader file = new StreamReader(licMemoryStream, Encoding.UTF8);
                    XmlSerializer reader = new XmlSerializer(typeof(LicenseFileData));
                    try
                    {
                        data = (LicenseFileData)reader.Deserialize(file);
                    }
                    catch (InvalidOperationException)
                    {
                        // XmlSerializer reports malformed or mismatching XML as
                        // InvalidOperationException, so a file whose hash is valid but whose
                        // content cannot be read as LicenseFileData ends here.
                        denySave = true;
                        return new LoadorCreateResult(null, StatusFileOperationEnum.InvalidXml);
                    }
                    file.Close();
                    denySave = false;
                    return new LoadorCreateResult(data, StatusFileOperationEnum.FileSuccessfullyLoaded);
                }
                else
                {
                    denySave = true;
                    return new LoadorCreateResult(null, StatusFileOperationEnum.FileModified);
                }
            }
            else
            {
                return new LoadorCreateResult(null, StatusFileOperationEnum.FileMissing);
            }
        }

        /// <summary>
        /// Returns the decrypted entry content in a new stream rewound to position 0, ready for
        /// hashing and then deserialization.
        /// </summary>
        private MemoryStream getBinaryZipEntryStream(ZipFile zipFile, string filename, string password)
        {
            ZipEntry entry = zipFile.SingleOrDefault(e => e.FileName == filename);

            MemoryStream memoryStream = new MemoryStream();

            entry.ExtractWithPassword(memoryStream, password);
            memoryStream.Position = 0;
            return memoryStream;
        }

        /// <summary>
        /// Save the given data to an filepath with the given password
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filepath"></param>
        /// <param name="password"></param>
        /// <returns>Status of the save operation (success or error)</returns>
        public StatusFileOperationEnum Save(LicenseFileData data, string filePath, string password, string saltString)
        {
            try
            {
                // The exception thrown here is not one of the two caught below, so it reaches the
                // caller instead of becoming a status value.
                if (denySave)
                {
                    var exception = new Exception("Error on loading licensefile. This prevents the licensfile from taking more damage.");
                    Serilog.Log.Debug(exception.Message + "\n" + exception.StackTrace);
                    throw exception;
                }
                string userName = Regex.Replace(WindowsIdentity.GetCurrent().Name, @"^.+\\", "");
                // The caller's object is updated in place before serialization, so the stamps are
                // also included in the hash.
                data.ModifiedBy = userName;
                data.ModifiedDate = DateTime.Now.ToString();
                // Save dataset to a memory stream (used to compute hash and store it in zip after this)
                MemoryStream licMemoryStream = SaveDataToMemoryStream(data);

                // Get hashfile for the Memory stream
                MemoryStream hashMemoryStream = GetHashStreamFromMemoryStream(XML_FILE, licMemoryStream, saltString);

                // Make the zip
                ZipFile zipWithEncryptionFile = new ZipFile() { Encryption = EncryptionAlgorithm.WinZipAes256, Password = password };

                // The entry streams are read when the archive is saved, so both are rewound and
                // left open until zipWithEncryptionFile.Save has run.
                licMemoryStream.Position = 0;
                zipWithEncryptionFile.AddEntry(XML_FILE, licMemoryStream);
                hashMemoryStream.Position = 0;
                zipWithEncryptionFile.AddEntry(HASH_FILE, hashMemoryStream);
                // An IOException while writing, for example a file locked by another program,
                // becomes FileBlocked; missing permission becomes NoAccesRights.
                zipWithEncryptionFile.Save(filePath);

                licMemoryStream.Close();
                hashMemoryStream.Close();

                return StatusFileOperationEnum.FileSaved;
            }
            catch (IOException)
            {
                return StatusFileOperationEnum.FileBlocked;
            }
            catch (UnauthorizedAccessException)
            {
                return StatusFileOperationEnum.NoAccesRights;
            }
        }

        /// <summary>
        /// The writer is flushed but not disposed, because disposing it would also close the memory
        /// stream that is returned.
        /// </summary>
        private MemoryStream SaveDataToMemoryStream(LicenseFileData data)
        {
            MemoryStream memoryStream = new MemoryStream();
            StreamWriter file = new StreamWriter(memoryStream, Encoding.UTF8);
            XmlSerializer writer = new XmlSerializer(typeof(LicenseFileData));
            writer.Serialize(file, data);

            file.Flush();

            memoryStream.Position = 0;
            return memoryStream;
        }

        /// <summary>
        /// Returns the hash recorded for hashedFileName, or null if no line names it; when several
        /// names are present only the matching one is used.
        /// </summary>
        private string getSavedHashFromHashEntry(ZipFile zipFile, string hashFileName, string hashedFileName, string password)
        {
            string savedHash = null;

            string fileHashString = readHashFile(zipFile, hashFileName, password);

            Dictionary<string, string> hashDictionary = splitString(fileHashString);

            foreach (KeyValuePair<string, string> fileHash in hashDictionary)
            {
                string fileName = fileHash.Key;
                string hash = fileHash.Value;

                if (fileName.Equals(hashedFileName))
                {
                    savedHash = hash;
                }
            }
            return savedHash;
        }

        private string readHashFile(ZipFile zipFile, string hashFileName, string password)
        {
            // Single throws unless exactly one entry has this name, which Load makes sure of
            // before calling.
            ZipEntry hashFileEntry = zipFile.Single(e => e.FileName == hashFileName);
            MemoryStream hashEntryStream = new MemoryStream();
            StreamReader sReader = new StreamReader(hashEntryStream);
            hashFileEntry.ExtractWithPassword(hashEntryStream, password);
            // The reader is created before extraction but reads only after the stream is rewound
            // here.
            hashEntryStream.Seek(0, SeekOrigin.Begin);
            string wholeHash = sReader.ReadToEnd();
            hashEntryStream.Close();
            sReader.Close();
            return wholeHash;
        }

        /// <summary>
        /// Tabs become spaces and carriage returns are removed, so CRLF and tab-separated text
        /// parse like the "hash  name" lines written by Save. Each non-empty line is split once at
        /// its first space: the first token is the hash and the rest of the line is the file name.
        /// A line without a space makes lineSplit[1] throw, and a name listed twice makes Add
        /// throw.
        /// </summary>
        private Dictionary<string, string> splitString(string whole)
        {
            string hash = "";
            string file = "";
            string[] split = { " " };
            string[] splitSpaceCharacter = { "\n" };
            Dictionary<string, string> fileHashDict = new Dictionary<string, string>();

            whole = Regex.Replace(whole, @"\t", " ");
            whole = Regex.Replace(whole, @"\r", "");

            string[] lines = whole.Split(splitSpaceCharacter, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string[] lineSplit = line.Split(split, 2, StringSplitOptions.RemoveEmptyEntries);
                hash = lineSplit[0];
                file = lineSplit[1];
                fileHashDict.Add(file, hash);
            }
            return fileHashDict;
        }

        /// <summary>
        /// Produces one UTF-8 line: the 64 uppercase hex characters of the digest, two spaces, the
        /// entry name, then "\n", which splitString reads back.
        /// </summary>
        private MemoryStream GetHashStreamFromMemoryStream(string name, MemoryStream memoryStream, string saltString)
        {

            byte[] hashBytes = getComputedHashFromMemoryStream(memoryStream, saltString);
            string hashHex = ByteArrayToHexString(hashBytes);

            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            writer.Write(hashHex);
            writer.Write("  ");
            writer.Write(name);
            writer.Write("\n");
            writer.Flush();

            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Copies the whole source from position 0 into a new stream, appends the UTF-8 bytes of
        /// the salt and hashes the combined bytes into 32 bytes. The source is rewound afterwards
        /// so callers can read it again. A null salt makes GetBytes throw.
        /// </summary>
        private byte[] getComputedHashFromMemoryStream(MemoryStream memoryStream, string saltString)
        {
            MemoryStream hashContent = new MemoryStream();
            byte[] computedHash;
            hashContent.Position = 0;
            memoryStream.Position = 0;

            memoryStream.CopyTo(hashContent); //Save file content to stream used to compute hash

            //Hintang dranhängen
            byte[] hintanhang = Encoding.UTF8.GetBytes(saltString);
            hashContent.Write(hintanhang, 0, hintanhang.Length);
            memoryStream.Position = 0;
            // Without rewinding, ComputeHash would start at the end of the written data and hash
            // nothing.
            hashContent.Position = 0;

            //Hash!
            using (SHA256 SHA256 = SHA256.Create())
            {
                computedHash = SHA256.ComputeHash(hashContent);
            }

            return computedHash;
        }

        /// <summary>
        /// Two uppercase hex digits per byte, so bytes 0x0A and 0xFF give "0AFF" and a 32-byte
        /// digest gives 64 characters.
        /// </summary>
        private string ByteArrayToHexString(Byte[] bytes)
        {
            StringBuilder Result = new StringBuilder();
            for (int x = 0; x < bytes.Length; x++)
            {
                Result.Append(String.Format("{0:X2}", bytes[x]));
            }
            return Result.ToString();
        }
    }
}
