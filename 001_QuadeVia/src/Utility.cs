/*
 * Static helpers for the QuadeVia process: directory and file handling rooted at the install path
 * that RCCPPATH derives from the running executable, status log files, JSON conversion, config
 * lookups, reflection-based SQL row mapping, TripleDES string encryption, and IIS, network and
 * service lookups. Paths are built by plain string concatenation with backslashes, so directory
 * arguments are expected to end in a separator. The config readers fall back to an empty string or
 * zero and report failures through LogWriter. The LogWriter overloads all funnel into one writer
 * that keeps only the latest entry per method name. Several helpers swallow exceptions and return
 * an empty string, false or default instead of throwing.
 */
using Ionic.Zip;
using Microsoft.Web.Administration;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Configuration;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.ServiceProcess;
using QuadeVia.VariableExtension;
using QuadeVia.EnumClass;
using System.Data.Common;
using System.Data.Sql;

namespace QuadeVia
{
    class Utility
    {
        /// <summary>
        /// These static paths are computed once, when Utility is first touched, from RCCPPATH; with
        /// an install root of C:\App\ this one becomes C:\App\RccpBackup\Tools\DBLog\.
        /// </summary>
        public static string DBLogDir = RCCPPATH() + @"RccpBackup\Tools\DBLog\";
        public static string SBDir = RCCPPATH() + @"Fensatix\Superbug\";
        /// <summary>
        /// RCCPPATH already ends in a backslash, so prefixing another one gives a doubled
        /// separator, e.g. C:\App\\Superbug\TmpUploadDirectory\.
        /// </summary>
        public static string SBTmpUploadDirectory = RCCPPATH() + @"\Superbug\TmpUploadDirectory\";
        public static string SBTmpChunkDirectory = RCCPPATH() + @"\Superbug\TmpChunkDirectory\";
        public const string TORTELIODevelopmentTelegramGroupId = "TELEGRAM_GROUP_ID_PLACEHOLDER";
        /// <summary>
        /// Turns the exception into an ExceptionVM through ExceptionVM.Create, then defers to the
        /// overload below for the text.
        /// </summary>
        public static string ProcessExceptionDetails(Exception ex)
        {
            ExceptionVM e = ExceptionVM.Create(ex);
            return ProcessExceptionDetails(e)
;
        }

        public static string ProcessExceptionDetails(ExceptionVM ex)
        {
            // HideNull is false, so null members still appear in the indented JSON; if
            // serialization throws, ConvertModelToString yields an empty string.
            string errStr = ConvertModelToString(ex, false);
            return errStr;
        }

        /// <summary>
        /// Each call returns a new, unopened connection built from the DefaultConnection connection
        /// string; the caller must open and dispose it, as ReadData does. If the key is missing,
        /// GetConfigConnectionString has already logged the failure and the connection string is
        /// empty.
        /// </summary>
        public static SqlConnection connection()
        {
            SqlConnection con = new SqlConnection(GetConfigConnectionString("DefaultConnection"));
            return con;
        }

        /// <summary>
        /// Scans every field name linearly with an invariant, case-insensitive comparison, so a
        /// property named Serial matches a column named SERIAL; MapRow runs this once per property
        /// per row.
        /// </summary>
        public static bool ColumnExists(IDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds T instances from reader rows by matching T's public property names to column
        /// names; properties without a matching column are left untouched.
        /// </summary>
        public class DataObjectMapper<T>
             where T : new()
        {

            /// <summary>
            /// Maps every remaining row and then closes the reader, so the reader cannot be reused
            /// afterwards; a reader with no rows gives an empty list.
            /// </summary>
            public List<T> MapResultsToObjectList(IDataReader reader)
            {
                List<T> result = new List<T>();

                while (reader.Read())
                {
                    result.Add(MapRow(reader));
                }
                reader.Close();

                return result;
            }

            /// <summary>
            /// Every row is mapped but each one overwrites the previous result, so only the last
            /// row is returned; with no rows the freshly constructed T comes back with default
            /// values.
            /// </summary>
            public T MapResultsToObject(IDataReader reader)
            {
                T result = new T();
                while (reader.Read())
                {
                    result = MapRow(reader);
                }
                reader.Close();
                return result;
            }

            /// <summary>
            /// Each call creates a new T and fetches the property list again through reflection,
            /// then copies matching, non-null columns into it.
            /// </summary>
            private T MapRow(IDataReader reader)
            {
                T result = new T();
                PropertyInfo[] properties = typeof(T).GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    if (ColumnExists(reader, property.Name))
                    {
                        int column = reader.GetOrdinal(property.Name);

                        // A DBNull column is skipped so the property keeps whatever its
                        // constructor set; other values are assigned as they are, with no
                        // conversion, so SetValue throws ArgumentException when, for example, a
                        // string column meets an int property.
                        if (!reader.IsDBNull(column))
                        {
                            property.SetValue(result, reader[column], null);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Unlike the rest of the class this is an instance method. It writes to the per-user,
        /// per-application isolated store under MyDirectory\&lt;fileName&gt;.txt, and
        /// FileMode.Create truncates an existing file, so each call replaces the previous content.
        /// </summary>
        public async Task SaveFile(string fileName, string data)
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();

            if (!store.DirectoryExists("MyDirectory"))
                store.CreateDirectory("MyDirectory");

            using (var isoFileStream = new IsolatedStorageFileStream(string.Format(@"MyDirectory\{0}.txt", fileName), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, store))
            {
                using (StreamWriter isoFileWriter = new StreamWriter(isoFileStream))
                {
                    await isoFileWriter.WriteAsync(data);
                }
            }
        }

        /// <summary>
        /// Takes the 32 lowercase hex digits of a new Guid and removes 1, 2, 9, 0 and the letters
        /// i, l, o, g, q. Hex never contains those letters, so about 28 characters from 3–8 and a–f
        /// remain on average, and the count varies. The first length characters are then
        /// upper-cased; length 6 gives six characters such as 3FA8C5. The default 0 gives an empty
        /// string, and a length greater than the characters left makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GUIDGenerator(int length = 0)
        {
            string GUID = Regex.Replace(Guid.NewGuid().ToString("N").ToLower(), "[ilogq]|[1290]",
            "").Substring(0, length);
            return GUID.ToUpper();
        }

        //this function will convert "object" Object to string
        public static string ConvertModelToString(Object Object, bool HideNull = false)
        {
            string Message = "";

            try
            {
                // DefaultValueHandling.Include keeps zero and false members. HideNull true drops
                // null members. The custom resolver removes overridable properties. Any
                // serialization exception is swallowed and the method returns the empty Message.
                Message += JsonConvert.SerializeObject(Object, Formatting.Indented,
                                    new JsonSerializerSettings()
                                    {
                                        DefaultValueHandling = DefaultValueHandling.Include,
                                        NullValueHandling = HideNull ? NullValueHandling.Ignore : NullValueHandling.Include,
                                        ContractResolver = new CustomResolverForJson()
                                    });
            }

            catch (Exception)
            {
            }

            return Message;
        }

        /// <summary>
        /// A contract resolver that keeps Json.NET's default property contracts but turns off
        /// serialization for properties whose getter can be overridden.
        /// </summary>
        private class CustomResolverForJson : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);

                PropertyInfo prop = member as PropertyInfo;
                if (prop != null)
                {
                    // A getter counts as overridable when it is virtual and not final. Interface
                    // implementations compile as virtual final and ordinary properties are
                    // non-virtual, so both still serialize; only virtual or override getters in
                    // non-sealed form are skipped.
                    if (prop.GetGetMethod().IsVirtual && !prop.GetGetMethod().IsFinal)
                    {
                        property.ShouldSerialize = obj => false;
                    }
                }

                return property;
            }
        }

        /// <summary>
        /// Reads a whole file and deserializes its text as JSON into one T or a list of T; a
        /// missing file or malformed JSON throws to the caller.
        /// </summary>
        public class ConvertFileContentToObjects<T>
            where T : new()
        {
            public List<T> MapContentToObjects(string FilePath)
            {
                var list = new List<T>();
                using (var reader = new StreamReader(FilePath))
                {
                    string jsonOutput = reader.ReadToEnd();
                    list = JsonConvert.DeserializeObject<List<T>>(jsonOutput);
                }

                return list;
            }

            public T MapContentToObject(string FilePath)
            {
                // The new T() is only a starting value; the deserialized result replaces it.
                var obj = new T();
                using (var reader = new StreamReader(FilePath))
                {
                    string jsonOutput = reader.ReadToEnd();
                    obj = JsonConvert.DeserializeObject<T>(jsonOutput);
                }
                return obj;
            }
        }

        /// <summary>
        /// Parses the text into Json.NET's dynamic object model and writes it back indented, e.g.
        /// {"a":1} becomes a multi-line form with "a": 1 on its own line; invalid JSON throws.
        /// </summary>
        public static string FormatJson(string json)
        {
            dynamic parsedJson = JsonConvert.DeserializeObject(json);
            return JsonConvert.SerializeObject(parsedJson, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Looks up a named connection string in the application config. Any failure is written
        /// through LogWriter under the method name GetConfigString, and an empty string is
        /// returned.
        /// </summary>
        public static string GetConfigConnectionString(string KeyName)
        {
            ExceptionVM ex = new ExceptionVM();
            ex.Message = "";
            ex.StackTrace = "";
            ex.ExtraInformation = "";
            string result = "";

            try
            {
                // For an unknown name the indexer returns null, so ToString throws and the catch
                // records the error in log-GetConfigString-failed.txt under SBLogDir.
                result = ConfigurationManager.ConnectionStrings[KeyName].ToString();
            }
            catch (Exception e)
            {
                ex.Message = "Failed to retrieve key:" + KeyName + " | " + e.Message;
                ex.StackTrace = e.StackTrace != null ? e.StackTrace : "";
                LogWriter("GetConfigString", (int)LogType.ERROR, ex);
            }
            return result;
        }

        /// <summary>
        /// Copies only when the source exists and overwrites any existing target; copyToPath is
        /// joined to fileName by concatenation, so it needs a trailing backslash. Returns false
        /// only for a missing source, while Copy errors still propagate.
        /// </summary>
        static public bool CopyFileIfExist(string fullPath, string copyToPath, string fileName)
        {
            bool b = false;
            if (File.Exists(fullPath))
            {
                string newCopyToPath = copyToPath + fileName;
                File.Copy(fullPath, newCopyToPath, true);
                b = true;
            }
            return b;
        }

        /// <summary>
        /// Creates each level of a backslash-separated path in turn. It returns true once the loop
        /// finishes, whatever each level's CreateDirectoryIfNotExists call returned, and false only
        /// if something outside those calls throws, such as a null dirPath.
        /// </summary>
        static public bool CreateMultipleDirectoryIfNotExists(string dirPath)
        {
            bool b = false;
            try
            {

                string folderPath = "";
                // For C:\a\b the prefixes are C:\, C:\a\ and C:\a\b\. Empty segments are skipped,
                // so a path starting with backslashes is rebuilt without them and becomes
                // relative.
                foreach (string folders in dirPath.Split('\\').ToList())
                {
                    if (!string.IsNullOrEmpty(folders))
                    {
                        folderPath = folderPath + folders + @"\";
                        CreateDirectoryIfNotExists(folderPath);
                    }
                }

                b = true;
            }
            catch (Exception e)
            {

            }

            return b;
        }

        /// <summary>
        /// Returns true when the directory already existed or was created, and false when Exists or
        /// CreateDirectory threw, for example on an invalid path or denied access.
        /// </summary>
        static public bool CreateDirectoryIfNotExists(string dirPath)
        {
            bool b = false;
            try
            {
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);

                b = true;
            }
            catch (Exception e)
            {
            }

            return b;
        }

        /// <summary>
        /// Makes sure the parent directories exist, then creates an empty file only when none is
        /// there. Existing content is never touched, and the method returns true unless File.Create
        /// throws.
        /// </summary>
        static public bool CreateFileIfNotExists(string path)
        {
            var fileDir = Path.GetDirectoryName(path);
            CreateMultipleDirectoryIfNotExists(fileDir);

            if (!File.Exists(path))
                File.Create(path).Close();

            return true;
        }

        /// <summary>
        /// Deletes depth-first: this directory's files, then each subdirectory recursively, then
        /// the now-empty directory. The first exception stops that level and is swallowed, so a
        /// failure can leave part of the tree in place.
        /// </summary>
        static public void DeleteDirectory(DirectoryInfo directoryInfo)
        {
            try
            {
                foreach (System.IO.FileInfo file in directoryInfo.GetFiles())
                {
                    file.Delete();
                }

                foreach (System.IO.DirectoryInfo subDirectory in directoryInfo.GetDirectories())
                {
                    DeleteDirectory(subDirectory);
                }

                System.IO.Directory.Delete(directoryInfo.FullName);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Writes into SBLogDir, creating it if needed, and returns the full path, e.g. (report, x,
        /// txt) gives &lt;SBLogDir&gt;report.txt; I/O errors here propagate.
        /// </summary>
        static public string WriteToFile(string FileName, string FileContent, string FileExtension)
        {
            if (!Directory.Exists(SBLogDir()))
                Directory.CreateDirectory(SBLogDir());

            string fileNamePath = SBLogDir() + FileName + "." + FileExtension;
            if (File.Exists(fileNamePath))
            {
                // Deleting first and then appending to a new file makes the call replace the
                // content rather than extend it.
                File.Delete(fileNamePath);
            }
            using (StreamWriter sw = File.AppendText(fileNamePath))
            {
                sw.Write(FileContent);
            }

            return fileNamePath;
        }

        /// <summary>
        /// Appends without deleting, so repeated calls accumulate content. Write errors are
        /// swallowed and the path is returned either way.
        /// </summary>
        static public string ContinueWriteToFile(string FileName, string FileContent, string FileExtension, string Destination = null)
        {
            if (!Directory.Exists(SBLogDir()))
                Directory.CreateDirectory(SBLogDir());

            // Without a Destination the file goes under SBLogDir; otherwise Destination is
            // prefixed directly, so it needs a trailing backslash. SBLogDir is still created above
            // even when a Destination is given, and Destination itself is not created here.
            string fileNamePath = Destination.IsNullOrEmpty() ? (SBLogDir() + FileName + "." + FileExtension) : (Destination + FileName + "." + FileExtension);
            try
            {
                using (StreamWriter sw = File.AppendText(fileNamePath))
                {
                    sw.Write(FileContent);
                }
            }
            catch (Exception e)
            {

            }

            return fileNamePath;

        }

        /// <summary>
        /// Replacing write into a caller-chosen directory, which is created level by level first.
        /// Any delete or write error is swallowed, and the path is returned even when nothing was
        /// written.
        /// </summary>
        static public string WriteToFile(string FileName, string FileContent, string FileExtension, string Destination)
        {
            CreateMultipleDirectoryIfNotExists(Destination);

            string fileNamePath = Destination + FileName + "." + FileExtension;
            try
            {
                if (File.Exists(fileNamePath))
                {
                    File.Delete(fileNamePath);
                }

                using (StreamWriter sw = File.AppendText(fileNamePath))
                {
                    sw.Write(FileContent);
                }
            }
            catch
            {
                //just to ignore exception when writing file
            }

            return fileNamePath;
        }

        /// <summary>
        /// All LogWriter overloads end in the string overload. This one passes a new, empty
        /// ExceptionVM, the next converts an Exception, and the ExceptionVM overload formats
        /// Message, StackTrace and ExtraInformation into text.
        /// </summary>
        static public void LogWriter(string method, int isTry)
        {
            LogWriter(method, isTry, new ExceptionVM());
        }

        static public void LogWriter(string method, int isTry, Exception e)
        {
            ExceptionVM ex = ExceptionVM.Create(e);
            LogWriter(method, isTry, ex);
        }

        static public void LogWriter(string method, int isTry, ExceptionVM ex)
        {
            try
            {
                // Lines are separated with \n here, whereas NewLogWriter uses Environment.NewLine.
                string err = "Message : " + ex.Message + "\nStackTrace : " + ex.StackTrace + "\nExtra Information : " + ex.ExtraInformation;
                LogWriter(method, isTry, err);
            }
            catch
            {
                //this function is to prevent crash due to logwriter
            }
        }

        /// <summary>
        /// Each method name owns four files in the log directory, one per status. Every call first
        /// deletes all four, then appends the timestamp, the message and a blank line to the file
        /// for the given status, so only the most recent entry for that method survives. For
        /// example, (GetConfigInt, ERROR) leaves just log-GetConfigInt-failed.txt. All errors are
        /// swallowed.
        /// </summary>
        static public void LogWriter(string method, int isTry, string Message, string directory = null)
        {
            try
            {
                directory = directory ?? SBLogDir();
                CreateMultipleDirectoryIfNotExists(directory);

                string successPath = directory + @"log-" + method + "-success.txt";
                // This name has spaces around the first dash, log -
                // <method>-success-exception.txt, unlike the other three.
                string successExceptionPath = directory + @"log - " + method + "-success-exception.txt";
                string errorPath = directory + @"log-" + method + "-failed.txt";
                string processingPath = directory + @"log-" + method + "-processing.txt";
                // These deletions run before the status is checked, so a call with an unknown
                // status still clears the method's existing log files.
                DeleteFileIfExists(successPath);
                DeleteFileIfExists(successExceptionPath);
                DeleteFileIfExists(errorPath);
                DeleteFileIfExists(processingPath);

                string lP = null;

                switch (isTry)
                {
                    case (int)LogType.SUCCESS:
                        lP = successPath;
                        break;
                    case (int)LogType.ERROR:
                        lP = errorPath;
                        break;
                    // SUCCESS_EXCEPTION selects a file only for the method ffccp-update. For any
                    // other method lP stays null and AppendText throws, which the catch swallows,
                    // so nothing is written, but the old files are already gone.
                    case (int)LogType.SUCCESS_EXCEPTION:
                        switch (method)
                        {
                            case "ffccp-update":
                                lP = successExceptionPath;
                                break;
                            default:
                                break;
                        }
                        break;
                    case (int)LogType.PROCESSING:
                        lP = processingPath;
                        break;
                    // An isTry value outside the four LogType cases returns without writing.
                    default:
                        return;
                }

                using (StreamWriter sw = File.AppendText(lP))
                {
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(Message);
                    sw.WriteLine("");
                }
            }
            catch
            {
                //this function is to prevent crash due to logwriter
            }
        }

        /// <summary>
        /// Same delete-then-write scheme as the string LogWriter, but it builds the text from the
        /// ExceptionVM itself with Environment.NewLine separators, and it reports its own failures
        /// instead of ignoring them.
        /// </summary>
        static public void NewLogWriter(string method, int isTry, ExceptionVM ex, string directory = null)
        {
            try
            {
                directory = directory ?? SBLogDir();
                CreateMultipleDirectoryIfNotExists(directory);

                string successPath = directory + @"log-" + method + "-success.txt";
                string successExceptionPath = directory + @"log - " + method + "-success-exception.txt";
                string errorPath = directory + @"log-" + method + "-failed.txt";
                string processingPath = directory + @"log-" + method + "-processing.txt";
                DeleteFileIfExists(successPath);
                DeleteFileIfExists(successExceptionPath);
                DeleteFileIfExists(errorPath);
                DeleteFileIfExists(processingPath);

                string lP = null;
                string Message = "Message : " + ex.Message + Environment.NewLine + "StackTrace : " + ex.StackTrace + Environment.NewLine + "Extra Information : " + ex.ExtraInformation;
                switch (isTry)
                {
                    case (int)LogType.SUCCESS:
                        lP = successPath;
                        break;
                    case (int)LogType.ERROR:
                        lP = errorPath;
                        break;
                    case (int)LogType.SUCCESS_EXCEPTION:
                        switch (method)
                        {
                            case "ffccp-update":
                                lP = successExceptionPath;
                                break;
                            default:
                                break;
                        }
                        break;
                    case (int)LogType.PROCESSING:
                        lP = processingPath;
                        break;
                    default:
                        return;
                }

                using (StreamWriter sw = File.AppendText(lP))
                {
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(Message);
                    sw.WriteLine("");
                }
            }
            catch (Exception e)
            {
                // A failure replaces NewLogWriterError.txt in SBLogDir with the caught exception
                // serialized as JSON; WriteToFile would also delete the old file, so this delete
                // is a second pass over the same file.
                DeleteFileIfExists(SBLogDir() + "NewLogWriterError.txt");
                WriteToFile("NewLogWriterError", ConvertModelToString(e), "txt");
                //this function is to prevent crash due to logwriter
            }
        }

        /// <summary>
        /// Removes Fensatix\Superbug\QuadeVia.exe from the assembly's location, so
        /// C:\App\Fensatix\Superbug\QuadeVia.exe yields C:\App\ with its trailing backslash. When
        /// the executable lives anywhere else nothing matches, and the full executable path is
        /// returned unchanged.
        /// </summary>
        public static string RCCPPATH()
        {
            return typeof(Utility).Assembly.Location.Replace(Path.Combine("Fensatix", "Superbug", "QuadeVia.exe"), string.Empty);
        }

        /// <summary>
        /// Recomputed on every call rather than cached, unlike the static directory fields above.
        /// </summary>
        public static string SBLogDir()
        {
            return RCCPPATH() + @"RccpBackup\Tools\SBLog\";
        }

        /// <summary>
        /// IsSuccessful is set true only after an actual delete; a missing file gives the message
        /// File not found, and an I/O error gives the exception's message. The LogWriter callers
        /// ignore the response.
        /// </summary>
        public static MethodResponse DeleteFileIfExists(string path)
        {
            var response = new MethodResponse();
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                    response.IsSuccessful = true;
                }
                else
                {
                    response.ErrorMessage = "File not found";
                }
            }
            catch (Exception e)
            {
                response.ErrorMessage = e.Message;
            }
            return response;
        }

        /// <summary>
        /// Resolves this machine's own host name and scans all of its addresses. Returns an empty
        /// string when there is no IPv4 address.
        /// </summary>
        static public string GetIPAddress()
        {
            string ip = "";
            String strHostName = Dns.GetHostName();

            // Find host by name
            IPHostEntry iphostentry = Dns.GetHostEntry(strHostName);
            foreach (IPAddress ipaddress in iphostentry.AddressList)
            {
                if (IPAddress.TryParse(ipaddress.ToString(), out var address))
                {
                    switch (address.AddressFamily)
                    {
                        case AddressFamily.InterNetwork:
                            ip = ipaddress.ToString();
                            break;
                    }


                }
            }
            return ip;
        }

        /// <summary>
        /// Builds the same fixed midnight value on every call, with DateTimeKind.Unspecified.
        /// </summary>
        public static DateTime DefaultDateTime()
        {
            DateTime defaultDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            return defaultDateTime;
        }

        /// <summary>
        /// Maps five exact, case-sensitive type keys to directories under RCCPPATH or SBLogDir and
        /// creates the chosen one, e.g. ToolsDir gives &lt;root&gt;RccpBackup\Tools\. An unknown
        /// key returns an empty string and creates nothing.
        /// </summary>
        static public string GetDirectoryLocation(string Type)
        {
            string dir = "";
            if (Type == "FFCCPUpdateZIP")
            {
                dir = RCCPPATH() + @"RccpBackup\Update_Archive\";
            }
            else if (Type == "SBUpdateZIP")
            {
                dir = RCCPPATH() + @"RccpBackup\Update_Archive_QuadeVia\";
            }
            else if (Type == "UpdateServiceLog")
            {
                dir = SBLogDir() + @"Update_Service_Log\";
            }
            else if (Type == "InstallServiceLog")
            {
                dir = SBLogDir() + @"Install_Service_Log\";
            }
            else if (Type == "ToolsDir")
            {
                dir = RCCPPATH() + @"RccpBackup\Tools\";
            }

            if (!string.IsNullOrEmpty(dir))
            {
                CreateMultipleDirectoryIfNotExists(dir);
            }
            return dir;
        }

        /// <summary>
        /// Runs queryString as a reader on a fresh connection. The connection, command and reader
        /// are disposed by their using blocks, and any exception is swallowed.
        /// </summary>
        static public List<T> ReadData<T>(string queryString)
        {
            try
            {
                using (SqlConnection sqlConn = connection())
                using (SqlCommand cmd = new SqlCommand(queryString, sqlConn))
                {
                    if (sqlConn.State != ConnectionState.Open)
                        sqlConn.Open();

                    // The timeout comes from the SQLCommandTimeout app setting. GetConfigInt
                    // yields 0 when that key is missing or not numeric, and a CommandTimeout of 0
                    // makes SqlCommand wait without limit.
                    cmd.CommandTimeout = Convert.ToInt32(GetConfigInt("SQLCommandTimeout"));

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            return null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }


            return null;
        }

        /// <summary>
        /// Reads the version file under RccpBackup\Tools directly, so a missing file throws, unlike
        /// ReadStringFromFile, which returns an empty string.
        /// </summary>
        public static string GetLocalRCCPRevision()
        {
            return File.ReadAllText(RCCPPATH() + @"RccpBackup\Tools\version");
        }

        /// <summary>
        /// Returns the file's full text, or an empty string when the file is missing or cannot be
        /// read.
        /// </summary>
        public static string ReadStringFromFile(string path)
        {
            string str = "";
            try
            {
                if (File.Exists(path))
                {
                    str = File.ReadAllText(path);
                }
            }
            catch (Exception e)
            {

            }

            return str;
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes with TripleDES and returns Base64; the key is rebuilt on every
        /// call by hashing a fixed passphrase with MD5. Any exception, such as a null input,
        /// returns an empty string.
        /// </summary>
        public static string MD5EncryptString(string stringToEncrypt)
        {
            string EncryptedStr = "";
            try
            {
                byte[] EncryptStrToBytes = Encoding.UTF8.GetBytes(stringToEncrypt);
                using (var md5Provider = new MD5CryptoServiceProvider())
                {
                    //use MD5 hash to generate key byte from any length baseString key
                    byte[] md5Key = md5Provider.ComputeHash(Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER"));
                    // The MD5 hash is 16 bytes, a valid two-key TripleDES key length. PKCS7 pads
                    // up to the 8-byte block size, and a full extra block is added when the input
                    // is already a multiple of 8.
                    var tripleDESProvider = new TripleDESCryptoServiceProvider
                    {
                        //Set the secret key for the tripleDESProvider algorithm
                        Key = md5Key,
                        //Mode of operation. there are other 4 modes. CBC is safest
                        Mode = CipherMode.ECB,
                        //Padding mode (if any extra byte added)
                        Padding = PaddingMode.PKCS7
                    };

                    using (var desEncryptor = tripleDESProvider)
                    {
                        ICryptoTransform cryptTransform = desEncryptor.CreateEncryptor();
                        byte[] EncryptedStrBytes = cryptTransform.TransformFinalBlock(EncryptStrToBytes, 0, EncryptStrToBytes.Length);
                        // A 5-byte input like hello pads to one 8-byte block and gives 12 Base64
                        // characters; an 8-byte input becomes 16 bytes and gives 24 characters.
                        EncryptedStr = Convert.ToBase64String(EncryptedStrBytes, 0, EncryptedStrBytes.Length);
                    }
                }

                return EncryptedStr;
            }
            catch
            {
                return EncryptedStr;
            }
        }

        /// <summary>
        /// Reverses MD5EncryptString with the same derived key, mode and padding, then decodes the
        /// bytes as UTF-8. Text that is not Base64, is the wrong length, or has bad padding ends in
        /// the catch and returns an empty string.
        /// </summary>
        public static string MD5DecryptString(string stringToDecrypt)
        {
            string DecryptedStr = "";
            try
            {
                byte[] EncryptedStrToBytes = Convert.FromBase64String(stringToDecrypt);
                using (var md5Provider = new MD5CryptoServiceProvider())
                {
                    byte[] md5Key = md5Provider.ComputeHash(Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER"));
                    var tripleDESProvider = new TripleDESCryptoServiceProvider
                    {
                        Key = md5Key,
                        Mode = CipherMode.ECB,
                        Padding = PaddingMode.PKCS7
                    };

                    using (var desTransform = tripleDESProvider)
                    {
                        var cryptoTransform = desTransform.CreateDecryptor();
                        byte[] decryptedStrBytes = cryptoTransform.TransformFinalBlock(EncryptedStrToBytes, 0, EncryptedStrToBytes.Length);
                        DecryptedStr = Encoding.UTF8.GetString(decryptedStrBytes);
                    }
                }
                return DecryptedStr;
            }
            catch
            {
                return DecryptedStr;
            }
        }

        /// <summary>
        /// Reads an integer app setting. A missing key makes Int32.Parse receive null and throw,
        /// and non-numeric text throws FormatException; either case is logged under GetConfigInt
        /// and returns 0.
        /// </summary>
        static public int GetConfigInt(string KeyName)
        {
            ExceptionVM ex = new ExceptionVM();
            ex.Message = "";
            ex.StackTrace = "";
            ex.ExtraInformation = "";
            int result = 0;

            try
            {
                result = Int32.Parse(ConfigurationManager.AppSettings.Get(KeyName));
            }
            catch (Exception e)
            {
                ex.Message = "Failed to retrieve key:" + KeyName + " | " + e.Message;
                ex.StackTrace = e.StackTrace != null ? e.StackTrace : "";
                LogWriter("GetConfigInt", (int)LogType.ERROR, ex);
            }
            return result;
        }

        /// <summary>
        /// Opens IIS's applicationHost.config through ServerManager and finds the site named
        /// RetailCamModule by exact name. Only the site's first binding is used. Without the site,
        /// or on any error such as a site with no bindings, it returns an empty string.
        /// </summary>
        public static string GetRetailCamModuleSiteIPAddress(bool IsGetFullAddress = false)
        {
            string ip = "";
            try
            {
                string SiteName = "RetailCamModule";
                using (ServerManager mgr = new ServerManager(@"%windir%\system32\inetsrv\config\applicationhost.config"))
                {
                    var checkAppPool = mgr.ApplicationPools.Any(t => t.Name == SiteName);
                    var isCamSiteExist = mgr.Sites.FirstOrDefault(s => s.Name == SiteName);

                    if (isCamSiteExist != null)
                    {
                        bool bind = true;
                        if (IsGetFullAddress)
                        {
                            ip = ((Convert.ToInt32(isCamSiteExist.Bindings.ElementAt(0).EndPoint.Port) != 80) && Convert.ToInt32((isCamSiteExist.Bindings.ElementAt(0).EndPoint.Port)) != 443) ? (isCamSiteExist.Bindings.ElementAt(0).Protocol.ToString() + "://" + isCamSiteExist.Bindings.ElementAt(0).EndPoint.Address.ToString() + ":" + isCamSiteExist.Bindings.ElementAt(0).EndPoint.Port.ToString() + "/") : (isCamSiteExist.Bindings.ElementAt(0).Protocol.ToString() + "://" + isCamSiteExist.Bindings.ElementAt(0).EndPoint.Address.ToString() + "/");
                        }
                        else
                        {
                            ip = isCamSiteExist.Bindings.ElementAt(0).EndPoint.Address.ToString();
                        }
                    }
                }
            }
            catch { }

            return ip;
        }

        /// <summary>
        /// MetadataPropertyHandling.Ignore stops Json.NET from reading $type, $id and $ref as
        /// metadata. Without a type the JSON is read straight into T; with one it is read into that
        /// type and then cast.
        /// </summary>
        public static T Deserialize<T>(string json, Type type = null)
        {
            var options = new JsonSerializerSettings();
            options.MetadataPropertyHandling = MetadataPropertyHandling.Ignore;

            T result;
            result = default(T);
            if (type == null)
            {
                result = JsonConvert.DeserializeObject<T>(json, options);
            }
            else
            {
                // The cast throws InvalidCastException when type is not assignable to T.
                result = (T)JsonConvert.DeserializeObject(json, type, options);
            }
            return result;
        }

        /// <summary>
        /// A null object gives an empty string rather than the JSON literal null. Default settings
        /// are used, so virtual properties are included here, unlike ConvertModelToString.
        /// </summary>
        public static string Serialize(object obj)
        {
            return obj != null ? JsonConvert.SerializeObject(obj) : "";
        }

        /// <summary>
        /// Matches the exact service name, case-sensitively, among all installed services whatever
        /// their state, so a stopped service is returned too; returns null when none matches.
        /// </summary>
        public static ServiceController GetRunningServiceWithName(string ServiceName)
        {
            ServiceController[] services = ServiceController.GetServices();
            return services.FirstOrDefault(s => s.ServiceName == ServiceName);
        }

        public static T GetModelFromAPICall<T>(string url)
        {
            // This setting is process-wide and affects every later ServicePointManager-based
            // connection, not only this request.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            T model;
            model = default(T);
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // Blocks on .Result. A non-success status makes EnsureSuccessStatusCode throw;
                    // that, a network error or bad JSON all end in the empty catch, so the caller
                    // gets default(T), which is null for classes.
                    HttpResponseMessage response = httpClient.GetAsync(url, HttpCompletionOption.ResponseContentRead).Result;
                    response.EnsureSuccessStatusCode();

                    var stringResult = response.Content.ReadAsStringAsync().Result;
                    model = JsonConvert.DeserializeObject<T>(stringResult);
                }
            }
            catch { }

            return model;
        }

        /// <summary>
        /// Accepts true or false in any case with surrounding whitespace, and a null string gives
        /// false; any other text, such as 1 or yes, throws inside and also gives false.
        /// </summary>
        public static bool ConvertToBoolean(string ConvertString)
        {
            bool convertedBool = false;
            try
            {
                convertedBool = Convert.ToBoolean(ConvertString);
            }
            catch { }
            return convertedBool;
        }
    }
}
